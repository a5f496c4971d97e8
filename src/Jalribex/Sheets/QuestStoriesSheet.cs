/*
 * Groups quest story rows by objective type so callers can fetch every story for one type; each
 * row is a pair of localization keys. QuestStoriesSheet builds the grouping lazily on the first
 * GetQuestStories call and keeps it for the life of the instance.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityQuickSheet;

using Pelsara.Jalribex.Gameplay.Objectives;

namespace Pelsara.Jalribex.Sheets {
    [Serializable]
    public class QuestStoriesRecord {
        /// <summary>
        /// 
        /// Field Name       Type          GoogleDoc
        /// ObjectiveType    enum          Objective Type
        /// 
        /// </summary>
        /// 
        [SerializeField]
        [Column("Objective Type")]
        private ObjectiveType objectiveType;

        [SerializeField]
        [Column("title key")]
        private string titleKey;

        [SerializeField]
        [Column("description key")]
        private string descriptionKey;

        public ObjectiveType ObjectiveType {
            get { return objectiveType; }
        }

        public string TitleKey {
            get { return titleKey; }
        }

        public string DescriptionKey {
            get { return descriptionKey; }
        }
    }

    public static class QuestStoriesRecordExtensions {
        /// <summary>
        /// Joins the title and description keys with no separator to form an ID. A null key adds
        /// nothing, since C# string concatenation treats null as empty.
        /// </summary>
        public static string GetStoryID(this QuestStoriesRecord questStoriesRecord) {
            return questStoriesRecord.TitleKey + questStoriesRecord.DescriptionKey;
        }
    }

    [Serializable]
    [CreateAssetMenu(menuName = "Sheets/QuestStoriesSheet", fileName = "QuestStoriesSheet")]
    public class QuestStoriesSheet : Sheet<QuestStoriesRecord> {
        private const string DefaultDocumentName = "Sara's Big Balance Sheet";
        private const string DefaultWorksheetName = "QuestStories";

        /// <summary>
        /// Null until PrepareDictionary first runs. After that, rows added to the sheet are not
        /// picked up.
        /// </summary>
        private Dictionary<ObjectiveType, List<QuestStoriesRecord>> objectiveTypeToQuestStories;

        public QuestStoriesSheet() {
            base.documentName = DefaultDocumentName;
            base.worksheetName = DefaultWorksheetName;
        }

        public List<QuestStoriesRecord> GetQuestStories(ObjectiveType type) {
            PrepareDictionary();

            // Returns the cached list itself, so a caller that changes it changes what later calls
            // see. A type with no rows gives null, not an empty list.
            return (objectiveTypeToQuestStories.ContainsKey(type) ? objectiveTypeToQuestStories[type] : null);
        }

        private void PrepareDictionary() {
            if (objectiveTypeToQuestStories != null) {
                return;
            }

            // Rows keep their sheet order within each type's list.
            objectiveTypeToQuestStories = new Dictionary<ObjectiveType, List<QuestStoriesRecord>>();
            for (int i = 0; i < this.Count; ++i) {
                QuestStoriesRecord query = this[i];

                if (!objectiveTypeToQuestStories.ContainsKey(query.ObjectiveType)) {
                    objectiveTypeToQuestStories[query.ObjectiveType] = new List<QuestStoriesRecord>();
                }

                objectiveTypeToQuestStories[query.ObjectiveType].Add(query);
            }
        }
    }
}
