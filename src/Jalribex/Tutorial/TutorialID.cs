/*
 * TutorialID items are enum-like markers for tutorial steps, fetched by key from EnumRegistry
 * through a cached collection. Fourteen named steps are each looked up lazily and cached in their
 * own static field. Each item carries a serialized step number that CompareTo uses to order steps.
 * Its Tutorial property asks the TutorialSystem singleton for the tutorial matching this ID and
 * keeps the answer on the instance. A static cache only fills when its lookup returns non-null, so
 * a failed lookup is retried on the next read.
 */
namespace Pelsara.Jalribex.Tutorial
{
    using Pelsara.Framework.Enums;
    using Pelsara.Jalribex.General;
    using System;
    using UnityEngine;

    public class TutorialID : EnumItem
    {
        public static TutorialIDs Values
        {
            get
            {
                // A null from the registry leaves values null, and every StepN getter then returns
                // null without looking anything up.
                if (values == null)
                {
                    values = (TutorialIDs)EnumRegistry.GetEnum("d21a6c8216223fe499a3b8560a35dead");
                }

                return values;
            }
        }

        public static TutorialID Step1
        {
            get
            {
                // The Values null check guards the GetEnumItem call. The same pattern repeats for
                // every step below, each with its own key and field.
                if (step1 == null && Values != null)
                {
                    step1 = (TutorialID)Values.GetEnumItem("2fbb7d738a8c68d4b8a4b664a4587948");
                }

                return step1;
            }
        }

        public static TutorialID Step2
        {
            get
            {
                if (step2 == null && Values != null)
                {
                    step2 = (TutorialID)Values.GetEnumItem("4bb91ac9efd3e5c4687d4755bc32144a");
                }

                return step2;
            }
        }

        public static TutorialID Step3
        {
            get
            {
                if (step3 == null && Values != null)
                {
                    step3 = (TutorialID)Values.GetEnumItem("823114cef66287a49a638ea43cac90c1");
                }

                return step3;
            }
        }

        public static TutorialID Step4
        {
            get
            {
                if (step4 == null && Values != null)
                {
                    step4 = (TutorialID)Values.GetEnumItem("2cfd2c70cc64ede449c27f5cad1c32a5");
                }

                return step4;
            }
        }

        public static TutorialID Step5
        {
            get
            {
                if (step5 == null && Values != null)
                {
                    step5 = (TutorialID)Values.GetEnumItem("7214d32e2a306f54c87142fe7db0a194");
                }

                return step5;
            }
        }

        public static TutorialID Step6
        {
            get
            {
                if (step6 == null && Values != null)
                {
                    step6 = (TutorialID)Values.GetEnumItem("89e890e57388bfa499a6bd7d189d60db");
                }

                return step6;
            }
        }

        public static TutorialID Step7
        {
            get
            {
                if (step7 == null && Values != null)
                {
                    step7 = (TutorialID)Values.GetEnumItem("f6372a56584f90e438197d464725c146");
                }

                return step7;
            }
        }

        public static TutorialID Step8
        {
            get
            {
                if (step8 == null && Values != null)
                {
                    step8 = (TutorialID)Values.GetEnumItem("b7a4988d5d8d04c429dd01e7c98bb53d");
                }

                return step8;
            }
        }

        public static TutorialID Step9
        {
            get
            {
                if (step9 == null && Values != null)
                {
                    step9 = (TutorialID)Values.GetEnumItem("01d06db5c2ea3214b83ed883a98c983f");
                }

                return step9;
            }
        }

        public static TutorialID Step10
        {
            get
            {
                if (step10 == null && Values != null)
                {
                    step10 = (TutorialID)Values.GetEnumItem("c1e50b89e414cae42b05cce481dfcc2a");
                }

                return step10;
            }
        }

        public static TutorialID Step11
        {
            get
            {
                if (step11 == null && Values != null)
                {
                    step11 = (TutorialID)Values.GetEnumItem("41e65b1436d23ba488118acae2ddeaad");
                }

                return step11;
            }
        }

        public static TutorialID Step12
        {
            get
            {
                if (step12 == null && Values != null)
                {
                    step12 = (TutorialID)Values.GetEnumItem("8da8939dc067ae44db463020829d8b43");
                }

                return step12;
            }
        }

        public static TutorialID Step13
        {
            get
            {
                if (step13 == null && Values != null)
                {
                    step13 = (TutorialID)Values.GetEnumItem("7f6533b8497f1b64d85e5de0de0e02f0");
                }

                return step13;
            }
        }

        public static TutorialID Step14
        {
            get
            {
                if (step14 == null && Values != null)
                {
                    step14 = (TutorialID)Values.GetEnumItem("e994261c08dd7f2479c48a9c9885b1ee");
                }

                return step14;
            }
        }

        /// <summary>
        /// The step number comes from the serialized asset, not from the StepN property name, so
        /// the order CompareTo gives depends on what was set there.
        /// </summary>
        public int StepNumber
        {
            get
            {
                return this.stepNumber;
            }
        }

        /// <summary>
        /// Orders the steps by their number: below zero when this step comes before the other.
        /// </summary>
        public int CompareTo(TutorialID other)
        {
            // Equal step numbers give zero. For step numbers 3 and 7, the result is negative when
            // called on the first and positive when called on the second. other must not be null,
            // since its field is read directly.
            return this.stepNumber.CompareTo(other.stepNumber);
        }

        /// <summary>
        /// Resolves lazily: the first read calls TutorialSystem through its singleton with this ID.
        /// A non-null result is kept per instance, so later reads skip the lookup.
        /// </summary>
        public Tutorial Tutorial
        {
            get
            {
                // A null answer from GetTutorialByID is not remembered, so the singleton is
                // queried again on the next read.
                if (tutorial == null)
                {
                    tutorial = SingletonBehaviour<TutorialSystem>.Instance.GetTutorialByID(this);
                }

                return tutorial;
            }
        }

        #region Private Static Fields

        /// <summary>
        /// These static caches belong to the type and are shared by all instances. This class only
        /// ever assigns them and never resets them.
        /// </summary>
        private static TutorialIDs values;
        private static TutorialID step1;
        private static TutorialID step2;
        private static TutorialID step3;
        private static TutorialID step4;
        private static TutorialID step5;
        private static TutorialID step6;
        private static TutorialID step7;
        private static TutorialID step8;
        private static TutorialID step9;
        private static TutorialID step10;
        private static TutorialID step11;
        private static TutorialID step12;
        private static TutorialID step13;
        private static TutorialID step14;

        #endregion

        #region Private Fields

        /// <summary>
        /// This field is private but serialized by Unity, so it is set on the asset rather than in
        /// code; nothing here writes it.
        /// </summary>
        [SerializeField]
        private int stepNumber;

        /// <summary>
        /// NonSerialized keeps Unity from saving the cached Tutorial with the asset, so it starts
        /// null and is filled on first use of the Tutorial property.
        /// </summary>
        [NonSerialized]
        private Tutorial tutorial;

        #endregion
    }
}
