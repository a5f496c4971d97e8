/*
 * Parsed form of a Facebook app request, built from a JSON dictionary by ParseJson and linked back
 * to the FacebookAppRequests container passed in. Each field is copied only when its key is
 * present, so missing keys leave null strings and a default creation time. The data value is
 * itself parsed as JSON: on success, its inner data string becomes Data, and its from value fills
 * the sender id if the top-level sender was absent; otherwise the raw string is kept. Delete
 * forwards to the container unless the internal SetDeleted has already set the flag.
 */
using System;
using System.Collections.Generic;
using FullSerializer;

namespace Pelsara.Jalribex.Backend.Facebook
{
    public class FacebookAppRequest
    {
        /// <summary>
        /// The same "data" key names both the outer field and the value inside the parsed payload,
        /// and "from" is read from the payload as a fallback sender.
        /// </summary>
        public const string DATAJSON_DATA_KEY = "data";
        public const string DATAJSON_FROM_KEY = "from";

        private string id;
        private DateTime createdTime;
        private string data;
        private string message;
        private string fromUserId;
        private string toUserId;

        private bool isDeleted;

        private FacebookAppRequests container;

        /// <summary>
        /// Private, so instances come only from ParseJson.
        /// </summary>
        private FacebookAppRequest()
        { }

        public string Id { get { return id; } }
        public DateTime CreatedTime { get { return createdTime; } }
        public string Data { get { return data; } }
        public string Message { get { return message; } }
        public string FromUserId { get { return fromUserId; } }
        public string ToUserId { get { return toUserId; } }
        public bool IsDeleted { get { return isDeleted; } }

        public static FacebookAppRequest ParseJson(FacebookAppRequests container,
                                                   IDictionary<string, object> json)
        {
            var newAppRequest = new FacebookAppRequest();

            newAppRequest.container = container;

            object created_time;
            if (json.TryGetValue("created_time", out created_time))
            {
                // DateTime.Parse uses the current culture, throws FormatException on an unparsable
                // string and ArgumentNullException if the value is not a string.
                newAppRequest.createdTime = DateTime.Parse(created_time as string);
            }

            // The id of the player that sent the message
            object from;
            IDictionary<string, object> fromObj;
            if (json.TryGetValue("from", out from))
            {
                fromObj = from as IDictionary<string, object>;

                // Requires "from" to be a dictionary with an "id" entry; otherwise this throws
                // NullReferenceException or KeyNotFoundException.
                newAppRequest.fromUserId = fromObj["id"] as string;
            }

            // The id of the player that received the message
            object to;
            IDictionary<string, object> toObj;
            if (json.TryGetValue("to", out to))
            {
                toObj = to as IDictionary<string, object>;

                newAppRequest.toUserId = toObj["id"] as string;
            }

            // The data sent with the message (may be null)
            object data;
            fsData dataObj;
            fsResult r;
            if (json.TryGetValue(DATAJSON_DATA_KEY, out data))
            {
                // E.g. a payload of {"data":"gift","from":"42"} gives Data "gift" and, when no
                // top-level sender was read, FromUserId "42"; a payload that is not valid JSON is
                // stored unchanged.
                r = fsJsonParser.Parse(data as string, out dataObj);
                if (r.Succeeded)
                {
                    // Assumes the parsed payload is an object containing a "data" string;
                    // otherwise these accessors throw.
                    newAppRequest.data = dataObj.AsDictionary[DATAJSON_DATA_KEY].AsString;

                    // A sender read from the top-level "from" takes precedence over the one inside
                    // the payload.
                    if (newAppRequest.fromUserId == null &&
                        dataObj.AsDictionary.ContainsKey(DATAJSON_FROM_KEY))
                    {
                        newAppRequest.fromUserId = dataObj.AsDictionary[DATAJSON_FROM_KEY].AsString;
                    }
                }
                else
                {
                    newAppRequest.data = data as string;
                }
            }

            // If present, this is the message provided by the sender
            object message;
            if (json.TryGetValue("message", out message))
            {
                newAppRequest.message = message as string;
            }

            // Unique identifier for the request
            object id;
            if (json.TryGetValue("id", out id))
            {
                newAppRequest.id = id as string;
            }

            newAppRequest.isDeleted = false;


            return newAppRequest;
        }

        internal void SetDeleted()
        {
            isDeleted = true;
        }

        /// <summary>
        /// Once flagged deleted, repeated calls do not reach the container again.
        /// </summary>
        public void Delete()
        {
            if (isDeleted)
            {
                return;
            }
            container.Delete(this);
        }

        public override string ToString()
        {
            // Omits the id and the creation time.
            return "message: " + message + "\ndata: " + data + "\nfrom: " + fromUserId;
        }
    }
}
