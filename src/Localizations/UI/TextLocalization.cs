/*
 * Fills a sibling UI Text with localized text. Start subscribes to OnLanguageChangeEvent and does
 * a first pass. Later passes run on each language change, when Key is set after Start, when a
 * parameter handler is set, and every frame in continuous mode. A pass takes the text from Key if
 * set, else from the serialized key. It fills placeholders from the parameter handler and applies
 * upper case and right-to-left alignment when enabled. A separate step swaps the font according to
 * the current language config.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Localizations.UI {
    [RequireComponent(typeof(Text))]
    public class TextLocalization : MonoBehaviour {
        [SerializeField] private bool updateInEditor = true;

        [SerializeField] private string key;
        [SerializeField] private bool upperCase = false;
        [SerializeField] private bool useLanguageAlignment = false;
        [SerializeField] private bool useGlobalLanguageConfig = true;

        private Text textComponent;
        public Text TextComponent
        {
            get
            {
                if (this.textComponent == null) {
                    this.textComponent = this.GetComponent<Text>();
                }

                return this.textComponent;
            }
        }

        #region Extended Features
        public delegate string[] GetParameters();

        private string[] parameters;

        private bool started;

        private LocalizationKey? extendedLocalizationKey;
        /// <summary>
        /// Takes precedence over the serialized key string. Set before Start, it is only stored,
        /// and Start shows it.
        /// </summary>
        public LocalizationKey? Key
        {
            get
            {
                return this.extendedLocalizationKey;
            }
            set
            {
                this.extendedLocalizationKey = value;

                if (this.started)
                {
                    this.LocalizeText();
                }
            }
        }

        private bool updatingContinuously;

        private GetParameters getParametersHandler;

        private LanguageConfig currentLanguageConfig;

        private TextAnchor? originalAlignment;
        #endregion

        #region Unity Callbacks
        public void SetUpdateContinuously(bool updateContinuously)
        {
            this.updatingContinuously = updateContinuously;
        }

        private void Start()
        {
            this.started = true;
            // UpdateLanguageData is subscribed first, so on a language change the font is swapped
            // before the text is rewritten.
            Localization.OnLanguageChangeEvent += this.UpdateLanguageData;
            Localization.OnLanguageChangeEvent += this.LocalizeText;

            this.UpdateLanguageData();
            this.LocalizeText();
        }

        private void UpdateLanguageData()
        {
            if (!this.useGlobalLanguageConfig)
            {
                return;
            }

            Font targetReplacementFont;

            // GetLanguageConfig finds nothing until Localization.ChangeLanguage has run. The font
            // changes only when the current font is an Original in that config.
            if (Localization.GetLanguageConfig(out this.currentLanguageConfig)
                && this.currentLanguageConfig
                        .HasReplacementForFont(this.TextComponent.font, out targetReplacementFont)
                && this.TextComponent.font != targetReplacementFont)
            {
                this.TextComponent.font = targetReplacementFont;
            }
        }

        private void LocalizeText()
        {
            string localizedKey = null;
            if (this.extendedLocalizationKey.HasValue)
            {
                localizedKey = this.extendedLocalizationKey.Value.Localized;
            }
            else
            {
                if (!string.IsNullOrEmpty(this.key))
                {
                    localizedKey = Localization.Localize(this.key);
                }

                if (localizedKey == null)
                {
                    localizedKey = string.Empty;
                }
            }

            this.UpdateParameters();

            // In non-debug builds, a text with a {0} placeholder and no parameters is blanked
            // instead of showing the raw placeholder. The editor counts as a debug build.
            if (!Debug.isDebugBuild && localizedKey.Contains("{0}"))
            {
                if (this.parameters == null || this.parameters.Length == 0)
                {
                    localizedKey = string.Empty;
                }
            }

            if (this.parameters != null && this.parameters.Length > 0)
            {
                //do string format
                string formatTargetString = localizedKey;
                // A format that needs more parameters than given, e.g. "{1}" with one parameter,
                // throws FormatException, and the unformatted text is shown.
                try
                {
                    localizedKey = string.Format(formatTargetString, this.parameters);
                }
                catch (System.FormatException)
                {
                    localizedKey = formatTargetString;
                }
            }

            if (this.upperCase)
            {
                localizedKey = localizedKey.ToUpper();
            }

            this.UpdateAlignment();

            this.TextComponent.text = localizedKey;
        }

        private void UpdateParameters()
        {
            if (this.getParametersHandler != null)
            {
                // Without a handler, parameters keep their last values, or stay null if none was
                // ever set.
                this.parameters = this.getParametersHandler();
            }
        }

        private void UpdateAlignment()
        {
            if (!this.useLanguageAlignment)
            {
                return;
            }

            // Captured once, so later passes start from the authored alignment rather than an
            // already mirrored one.
            if (!this.originalAlignment.HasValue)
            {
                this.originalAlignment = this.TextComponent.alignment;
            }

            // Only right-to-left cultures change the alignment; other cultures restore the
            // original alignment.
            // cultureInfo stays null until ChangeLanguage.
            if (Localization.CultureInfo != null
                    && Localization.CultureInfo.TextInfo.IsRightToLeft)
            {
                // TextAnchor values run row by row (left, center, right) from 0 to 8. Integer
                // division keeps the row and +2 picks the right column; e.g. MiddleLeft 3 gives 5,
                // MiddleRight.
                this.TextComponent.alignment = (TextAnchor)((int)this.originalAlignment.Value / 3 * 3 + 2);
            }
            else
            {
                this.TextComponent.alignment = this.originalAlignment.Value;
            }
        }

        private void OnDestroy()
        {
            this.started = false;
            // Without unsubscribing, the static event would keep calling this destroyed component.
            Localization.OnLanguageChangeEvent -= this.UpdateLanguageData;
            Localization.OnLanguageChangeEvent -= this.LocalizeText;
        }
        #endregion

        public void SetParametersHandler(GetParameters parameterDelegate)
        {
            this.getParametersHandler = parameterDelegate;
            // Refreshes right away, even before Start.
            this.LocalizeText();
        }

        private void Update()
        {
            // Continuous mode re-runs the whole pass every frame, including the parameter handler.
            if (this.updatingContinuously)
            {
                this.LocalizeText();
            }
        }
    }
}
