/*
 * Serializable pairing of a user Id with a Score.
 */
using System;

namespace Pelsara.Framework.Social.Facebook {
  [Serializable]
  public class FacebookUserScore {
    public string Id;

    public long Score;

    public FacebookUserScore() {}
  }
}
