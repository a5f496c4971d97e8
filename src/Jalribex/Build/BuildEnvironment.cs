/*
 * Holds the identity of a build as a singleton asset: its project, branch, target, config, version
 * numbers, date and commit. The fields are written through the Set methods and read through
 * read-only properties. The date is kept as ticks so it serializes as a long. AddToCustomData
 * turns the values into key/value strings and ToString turns them into one summary line. At
 * startup the asset is registered with the tweak panel when the build includes one.
 */
using System;
using System.Collections.Generic;
using Pelsara.Framework.TweakPanel;
using Pelsara.Framework.ResourceAssets.Utils;
using UnityEngine;

namespace Pelsara.Jalribex.Build
{
    [CreateAssetMenu]
    [TweakableClass("General")]
    public class BuildEnvironment : SingletonScriptableObject<BuildEnvironment>
    {
        [SerializeField, TweakableField(TweakFlag.ReadOnly)]
        private string projectName;

        [SerializeField, TweakableField(TweakFlag.ReadOnly)]
        private string branchName;

        [SerializeField, TweakableField(TweakFlag.ReadOnly)]
        private string buildTarget;

        [SerializeField, TweakableField(TweakFlag.ReadOnly)]
        private SaraBuildConfig buildConfig;

        /// <summary>
        /// Stored as DateTime ticks because Unity serializes a long but not a DateTime.
        /// SetBuildDate and BuildDate convert in each direction, and the kind of the date is not
        /// kept.
        /// </summary>
        [SerializeField, TweakableField(TweakFlag.ReadOnly)]
        private long buildDate;

        [SerializeField, TweakableField(TweakFlag.ReadOnly)]
        private string commitId;

        [SerializeField, TweakableField(TweakFlag.ReadOnly)]
        private int gameVersionNumber;

        [SerializeField, TweakableField(TweakFlag.ReadOnly)]
        private int milestoneNumber;

        [SerializeField, TweakableField(TweakFlag.ReadOnly)]
        private int featureNumber;

        [SerializeField, TweakableField(TweakFlag.ReadOnly)]
        private int buildNumber;

        public string ProjectName => projectName;
        public string BranchName => branchName;
        public string BuildTarget => buildTarget;
        public SaraBuildConfig BuildConfig => buildConfig;
        public int GameVersionNumber => gameVersionNumber;
        public int MilestoneNumber => milestoneNumber;
        public int FeatureNumber => featureNumber;
        public int BuildNumber => buildNumber;
        public string CommitId => commitId;

        public DateTime BuildDate { get { return new DateTime(buildDate); } }

        public void SetProjectName(string value) { projectName = value; }
        public void SetBranchName(string value) { branchName = value; }
        public void SetBuildTarget(string value) { buildTarget = value; }
        public void SetBuildConfig(SaraBuildConfig buildConfig) { this.buildConfig = buildConfig; }
        public void SetGameVersionNumber(int value) { gameVersionNumber = value; }
        public void SetMilestoneNumber(int value) { milestoneNumber = value; }
        public void SetFeatureNumber(int value) { featureNumber = value; }
        public void SetBuildNumber(int value) { buildNumber = value; }
        public void SetBuildDate(DateTime dateTime) { buildDate = dateTime.Ticks; }
        public void SetCommitId(string commitId) { this.commitId = commitId; }

        /// <summary>
        /// Uses Dictionary.Add, so the dictionary must not already hold any of these keys.
        /// Otherwise an ArgumentException is thrown partway through, and the entries added before
        /// it stay in place. BuildConfig must be assigned, since its name is read.
        /// </summary>
        public void AddToCustomData(Dictionary<string, string> customData)
        {
            customData.Add("ProjectName", ProjectName);
            customData.Add("BranchName", BranchName);
            customData.Add("BuildTarget", BuildTarget);
            customData.Add("BuildConfig", BuildConfig.name);
            customData.Add("GameVersionNumber", GameVersionNumber.ToString());
            customData.Add("MilestoneNumber", MilestoneNumber.ToString());
            customData.Add("FeatureNumber", FeatureNumber.ToString());
            customData.Add("BuildNumber", BuildNumber.ToString());
            // Uses the round-trip format, so an unset date of 0 ticks gives
            // 0001-01-01T00:00:00.0000000.
            customData.Add("BuildDate", new DateTime(buildDate).ToString("o"));
            customData.Add("CommitId", commitId);
        }

        public override string ToString()
        {
            return string.Format("{0}, BuildNumber: {1}, ProjectName: {2}, BranchName: {3}, BuildTarget: {4}, BuildType: {5}, GameVersionNumber: {6}, MilestoneNumber: {7}, FeatureNumber: {8}",
                base.ToString(),
                buildNumber,
                projectName, branchName, buildTarget, BuildConfig.name, gameVersionNumber, milestoneNumber, featureNumber);
        }

		#region TweakPanel

		/// <summary>
		/// Registers the asset with the tweak panel after the first scene loads, and only in builds
		/// that include the panel, so the read-only fields above appear there.
		/// </summary>
		[RuntimeInitializeOnLoadMethod]
		static void OnGameStart()
		{
			if (!TweakPanel.BuildHasTweakPanel)
				return;

			TweakPanel.RegisterTweakableObject(BuildEnvironment.Instance);
		}

		#endregion
    }
}
