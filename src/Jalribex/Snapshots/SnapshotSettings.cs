/*
 * Holds per-camera-location transform overrides for an object and applies the matching one when
 * the object is placed for a snapshot or stream. AddSettings appends an empty entry for a location
 * that has none.
 */
using System.Linq;
using Pelsara.Jalribex.Snapshots.Camera;
using UnityEngine;

namespace Pelsara.Jalribex.Snapshots
{
    public class SnapshotSettings : MonoBehaviour
    {
        [SerializeField] private CameraLocationPositionSettings[] definedSettings;
        public CameraLocationPositionSettings[] DefinedSettings { get { return definedSettings; } }

        public void ApplySettings(SnapshotCameraLocationID targetCameraLocationId)
        {
            // Takes the first entry whose cameraID equals the location; with no match, the
            // transform keeps its current values.
            var positionSettings = definedSettings.FirstOrDefault(x => x.cameraID == targetCameraLocationId);
            if (positionSettings == null)
                return;

            transform.localPosition = positionSettings.localPosition;
            transform.localScale = positionSettings.localScale;
            transform.localEulerAngles = positionSettings.localEulerAngles;
        }

        /// <summary>
        /// Does nothing if the location already has an entry, so entries added here stay unique per
        /// location.
        /// </summary>
        public void AddSettings(SnapshotCameraLocationID cameraLocationId)
        {
            if (definedSettings == null)
                definedSettings = new CameraLocationPositionSettings[0];

            var alreadyExistingSettings = definedSettings.FirstOrDefault(settings => settings.cameraID == cameraLocationId);

            if (alreadyExistingSettings != null)
                return;
            
            var newCameraSettings = new CameraLocationPositionSettings { cameraID = cameraLocationId };

            // Copied into a list and back because arrays cannot grow in place.
            var newSettingsArray = definedSettings.ToList();

            newSettingsArray.Add(newCameraSettings);

            definedSettings = newSettingsArray.ToArray();
        }
    }
}
