/*
 * Builds a serializable guest description from one GuestsRecord row. It copies the name and gender
 * and packs the record's two good and two bad comment keys into arrays. The avatar is parsed from
 * the record, or generated at random for the guest's gender when the record has no body or parsing
 * yields nothing. GetCommentKey later picks one key from whichever array matches the dinner
 * outcome.
 */
#region Using Directives

using System;

using Pelsara.Jalribex.Avatars;
using Pelsara.Jalribex.Avatars.Parts;

using UnityEngine;

#endregion

namespace Pelsara.Jalribex.Gameplay.DinnerParty
{
  #region Using Directives


  using Pelsara.Jalribex.Sheets;

  #endregion

  [Serializable]
  public class GuestTemplate
  {
    #region Fields

    [SerializeField]
    private string name;

    [SerializeField]
    private AvatarData avatarData;

    [SerializeField]
    private string[] commentsPreferenceMet;

    [SerializeField]
    private string[] commentsPreferenceNotMet;

    [SerializeField]
    private Gender gender;

    #endregion

    #region Public

    public GuestTemplate(GuestsRecord record)
    {
      this.name = record.Name;
      this.gender = record.Gender;

      // Each comment array holds exactly two entries, taken in column order from the record.
      this.commentsPreferenceMet = new[] { record.GoodComment1, record.GoodComment2 };

      this.commentsPreferenceNotMet = new[] { record.BadComment1, record.BadComment2 };

      // Setup avatar
      if (string.IsNullOrEmpty(record.Body))
      {
        // An empty Body column means the record describes no avatar, so a random one matching the
        // guest's gender is used instead.
        this.avatarData = AvatarData.GenerateRandom(this.gender);
      }
      else
      {
        this.avatarData = AvatarData.ParseRecord(record);
        // ParseRecord can come back null, for example on a record it cannot read, so the random
        // avatar doubles as the fallback here.
        if (this.avatarData == null)
        {
          this.avatarData = AvatarData.GenerateRandom(this.gender);
        }
      }

      if (this.avatarData != null)
      {
        // The guest's name is attached to the avatar data so that it can be told apart from other
        // avatars.
        this.avatarData.SetDebugName(this.name);
      }
    }

    public string Name
    {
      get { return this.name; }
    }

    public AvatarData AvatarData
    {
      get { return this.avatarData; }
    }

    public Gender Gender
    {
      get { return this.gender; }
    }

    public string GetCommentKey(bool isPreferenceMet)
    {
      // True picks from the two "preference met" keys, false from the two "not met" keys.
      if (isPreferenceMet)
      {
        return this.commentsPreferenceMet.Random();
      }

      return this.commentsPreferenceNotMet.Random();
    }

    #endregion
  }
}
