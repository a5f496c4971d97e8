/*
 * Holds a user's profile fields and fetches the profile picture from PictureUrl on demand. The
 * downloaded texture is kept in a private field so later requests reuse it. GetUserProfilePicture
 * starts a coroutine through Routine.Start, which downloads only while no texture is held and then
 * hands the result to the callback.
 */
using Pelsara.Framework.Routines;

using System;
using System.Collections;

using UnityEngine;

namespace Pelsara.Framework.Social.Facebook {
  [Serializable]
  public class FacebookUser {
    public DateTime BirthDay;

    public string Gender;

    public string Id;

    public string Locale;

    public string Location;

    public string Name;

    private Texture2D picture;

    public string PictureUrl;

    public long Score;

    public FacebookUser() {
      this.Name = string.Empty;
      this.Id = string.Empty;
      this.Score = 0;
      this.picture = null;
    }

    /// <summary>
    /// Whole-year difference between the current year and BirthDay's year, ignoring month and day.
    /// An unset BirthDay has year 1, which gives the current year minus 1.
    /// </summary>
    public int BirthYear {
      get {
        return DateTime.Now.Year - this.BirthDay.Year;
      }
    }

    public void GetUserProfilePicture(Action<Texture> onProfilePictureReady) {
      Routine.Start(this.LoadAndReturnPictureWithCallback(onProfilePictureReady));
    }

    private IEnumerator LoadAndReturnPictureWithCallback(
      Action<Texture> onProfilePictureReady) {
      if (this.picture == null) {
        var loadingPictureRoutine = Routine.Start(this.LoadPictureRoutine());
        yield return loadingPictureRoutine;
      }

      // Receives null if the download failed. The cache then stays empty, so the next request
      // tries again.
      onProfilePictureReady(this.picture);
    }

    private IEnumerator LoadPictureRoutine() {
      if (this.picture == null) {
        var www = new WWW(this.PictureUrl);
        // Yielding the WWW object resumes the coroutine once the download has finished or failed.
        yield return www;

        if (www.error != null) {
          Debug.LogError(www.error);
          this.picture = null;
        } else {
          this.picture = www.texture;
        }
      }
    }

    public override string ToString() {
      return this.Name + " (" + this.Id + ")";
    }
  }
}
