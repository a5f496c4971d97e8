/*
 * Plain tutorial state: the last tutorial ID and the set of tutorials played this session.
 */
using System.Collections.Generic;
using Pelsara.Jalribex.Tutorial;

namespace Pelsara.Jalribex.GameState
{
    public class TutorialServiceData
    {
        public TutorialID lastTutorialID;
        public HashSet<TutorialID> hasPlayedTutorialThisSession;
    }
}
