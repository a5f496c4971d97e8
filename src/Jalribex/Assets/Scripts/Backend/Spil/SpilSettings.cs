/*
 * Stores the Spil project id in a singleton scriptable asset, and SpilService copies it onto the
 * SDK component right before it calls Initialize.
 */
using Pelsara.Jalribex.Utils;
using UnityEngine;

namespace Pelsara.Jalribex.Assets.Scripts.Backend.Spil
{
    public class SpilSettings : SingletonScriptableObject<SpilSettings>
    {
        #region Editor variables

        [SerializeField]
        private string projectId;

        #endregion

        #region API

        public string ProjectId
        {
            get
            {
                return projectId;
            }

            set
            {
                projectId = value;
            }
        }

        #endregion
    }
}
