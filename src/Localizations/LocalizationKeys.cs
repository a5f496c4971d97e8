/*
 * Declares localization keys as static read-only fields of one static class, so other code passes
 * a field such as ButtonQuit instead of typing the key string. The class uses two construction
 * forms. A short leading block calls the LocalizationKey constructor with the key string and an
 * English text. Every key from Language on converts a bare string with a cast, which compiles only
 * because LocalizationKey declares a conversion operator from string. All fields are assigned by
 * the class's static initializer, in declaration order, before any field is first read, and being
 * readonly they cannot be reassigned afterwards.
 */
using UnityEngine;

namespace Pelsara.Localizations
{
    /// <summary>
    /// Named localization keys.
    /// <para>It helps to avoid magic strings and to have autocompletion.
    /// </para>
    /// See the <see cref="LocalizationKey"/> class for more information.
    /// </summary>
    public static class LocalizationKeys
    {
        /// <summary>
        /// Keys in this first block use the two-argument constructor, so each one carries its
        /// English text where it is declared. The keys built by the cast further down carry no text
        /// in this class. The first argument is the key itself. It usually equals the field name
        /// but not always (see the tablevisuals_ keys below), so trace an entry by its string, not
        /// by its field name. Editing any character of the string names a different entry unless
        /// the table that resolves keys is edited to match.
        /// </summary>
        public static readonly LocalizationKey PopUpErrorTitle =
            new LocalizationKey("PopUpErrorTitle", "Error");

        /// <summary>
        /// The English text asks the player to restart, so it suits an error the player cannot work
        /// around from inside the game. This distinguishes it from the softer wording paired with
        /// PopUpLightErrorTitle below. Only the text differs between the two; the keys themselves
        /// have no severity attached.
        /// </summary>
        public static readonly LocalizationKey PopUpCriticalError =
            new LocalizationKey("PopUpCriticalError", "Oops! Something went wrong! The fastest way back to Delicious Dishes is to restart me!");

        /// <summary>
        /// Declared beside the error keys, but nothing in this class ties the quit label to them.
        /// Each field is an independent key, and the grouping here comes only from position in the
        /// file, which has no effect on how keys behave.
        /// </summary>
        public static readonly LocalizationKey ButtonQuit =
            new LocalizationKey("ButtonQuit", "Quit");

        /// <summary>
        /// The text is a complete sentence for the case where a list of packs has zero entries to
        /// show. A caller decides when that case applies, since the key holds no count or condition
        /// of its own.
        /// </summary>
        public static readonly LocalizationKey NoPackageFound =
            new LocalizationKey("NoPackageFound", "There are no packs to show.");

        /// <summary>
        /// A second error title next to PopUpErrorTitle. The two English texts differ in tone, a
        /// plain word versus an exclamation, so picking one over the other changes only the wording
        /// of a title. Neither key carries behavior.
        /// </summary>
        public static readonly LocalizationKey PopUpLightErrorTitle =
            new LocalizationKey("PopUpLightErrorTitle", "Oops!");

        /// <summary>
        /// The text ties the daily reward to an internet connection. The key itself performs no
        /// connectivity check. The code that shows it must test the connection state and pick this
        /// key when the device is offline.
        /// </summary>
        public static readonly LocalizationKey NoConnectForDailyReward =
            new LocalizationKey("NoConnectForDailyReward", "You need to be connected to internet to receive delicious daily bonuses!");

        /// <summary>
        /// The English text ends in a space, which lets another word follow it directly. Joined
        /// with PartyResultSuccess it reads "The Dinner Party was a SUCCESS". If the trailing space
        /// were trimmed, the same join would give "The Dinner Party was aSUCCESS". Keep the space,
        /// or add one at the join, when editing either text.
        /// </summary>
        public static readonly LocalizationKey PartyResultTheDinnerPartyWas =
            new LocalizationKey("PartyResultTheDinnerPartyWas", "The Dinner Party was a ");

        /// <summary>
        /// The English text is all capitals, so the result word stands out after the sentence start
        /// in PartyResultTheDinnerPartyWas. The two keys are separate fields. Any code that
        /// concatenates them must keep the order: sentence start first, result word second.
        /// </summary>
        public static readonly LocalizationKey PartyResultSuccess =
            new LocalizationKey("PartyResultSuccess", "SUCCESS");

        /// <summary>
        /// Follows the result line in the party texts. The sentence announces a gift, and UnboxGift
        /// on the next key gives the matching button label. A screen that shows one would normally
        /// show both, but nothing here enforces that pairing.
        /// </summary>
        public static readonly LocalizationKey PartyResultGuestsPresent =
            new LocalizationKey("PartyResultGuestsPresent", "Your guests left you a present!");

        public static readonly LocalizationKey UnboxGift =
            new LocalizationKey("UnboxGift", "Unbox gift");

        /// <summary>
        /// A short heading word for the list of quest requirements. Like the other keys in this
        /// block, it carries its English text at the declaration.
        /// </summary>
        public static readonly LocalizationKey QuestRequirements =
            new LocalizationKey("QuestRequirements", "Requirements");

        /// <summary>
        /// The English text already includes its exclamation mark. A caller that appends its own
        /// punctuation would show it twice, for example "Completed!!".
        /// </summary>
        public static readonly LocalizationKey CompletedText =
            new LocalizationKey("CompletedText", "Completed!");

        /// <summary>
        /// The field name says discard, while the English text asks whether to replace the quest
        /// with a new one. The text, not the name, is what the player reads and confirms.
        /// </summary>
        public static readonly LocalizationKey DiscardQuest =
            new LocalizationKey("DiscardQuest", "Would like to replace this quest with a new one?");

        /// <summary>
        /// Button labels appear in both construction forms. ButtonQuit, ButtonStart, ButtonByebye
        /// and ButtonClaim carry text here. ButtonNext and the other buttons from the cast block on
        /// carry only their key string.
        /// </summary>
        public static readonly LocalizationKey ButtonStart =
            new LocalizationKey("ButtonStart", "Start");

        /// <summary>
        /// The key string starts with a lower-case tablevisuals_ prefix and an underscore, unlike
        /// the PascalCase field name TablevisualsAutumn. A search for the field name will not find
        /// the table entry. The other tablevisuals_ keys, from TablevisualsAsian on, follow the
        /// same pattern but are cast-only, so only Autumn, Modern and Christmas carry English text
        /// in this class.
        /// </summary>
        public static readonly LocalizationKey TablevisualsAutumn =
            new LocalizationKey("tablevisuals_Autumn", "Autumn");

        public static readonly LocalizationKey TablevisualsModern =
            new LocalizationKey("tablevisuals_Modern", "Modern");

        public static readonly LocalizationKey TablevisualsChristmas =
            new LocalizationKey("tablevisuals_Christmas", "Christmas");

        /// <summary>
        /// The bonus-screen strings mix two prefixes. TabletPartyBonus, TabletBonusScore,
        /// TabletIngredientsBonus and TabletSeasoningBonus use Tablet. TableDecorationsSet and
        /// TableDecorationsBonus use Table. Each string is the key itself, so the prefix is part of
        /// it, and changing it names a different entry.
        /// </summary>
        public static readonly LocalizationKey TabletPartyBonus =
            new LocalizationKey("TabletPartyBonus", "Bonus");

        public static readonly LocalizationKey TabletBonusScore =
            new LocalizationKey("TabletBonusScore", "Score");

        public static readonly LocalizationKey TableDecorationsSet =
            new LocalizationKey("TableDecorationsSet", "Set");

        /// <summary>
        /// Ingredients, table decoration and seasoning bonuses each have their own label key. All
        /// three English texts end with the word Bonus, so a caller listing them side by side does
        /// not need to add that word.
        /// </summary>
        public static readonly LocalizationKey TabletIngredientsBonus =
            new LocalizationKey("TabletIngredientsBonus", "Ingredients Bonus");

        public static readonly LocalizationKey TableDecorationsBonus =
            new LocalizationKey("TableDecorationsBonus", "Table Decoration Bonus");

        public static readonly LocalizationKey TabletSeasoningBonus =
            new LocalizationKey("TabletSeasoningBonus", "Seasoning Bonus");

        /// <summary>
        /// {0} is a composite-format placeholder, so this text needs one argument when passed
        /// through string.Format. With "Chef" as argument 0 it becomes "Chef's tasty food blog".
        /// string.Format with no arguments for it throws a FormatException, and text shown without
        /// formatting displays the braces literally. A translation must keep {0} for the same call
        /// to work.
        /// </summary>
        public static readonly LocalizationKey DefaultBlogName =
            new LocalizationKey("DefaultBlogName", "{0}'s tasty food blog");

        /// <summary>
        /// A farewell button label, declared apart from ButtonQuit. The two are separate keys with
        /// different English texts, so switching a button from one to the other changes its
        /// wording.
        /// </summary>
        public static readonly LocalizationKey ButtonByebye =
            new LocalizationKey("ButtonByebye", "Bye bye!");

        /// <summary>
        /// The text tells the player to try again later, so it suits a temporary failure to load an
        /// ad. The key records no retry state; any retry is the caller's job.
        /// </summary>
        public static readonly LocalizationKey AdNotAvailable =
            new LocalizationKey("AdNotAvailable", "Jumping Jelly Beans! The Ad is not available, try again later!");

        /// <summary>
        /// Claim label for the reward flow. RewardClaimDescription asks the question, this key
        /// labels the button that accepts, and RewardClaimFailedDescription covers a reward that
        /// was already taken.
        /// </summary>
        public static readonly LocalizationKey ButtonClaim =
            new LocalizationKey("ButtonClaim", "Claim");

        public static readonly LocalizationKey RewardClaimDescription =
            new LocalizationKey("RewardClaimDescription", "You received a reward, would you like to claim it?");

        /// <summary>
        /// The failure text assumes one cause only, a reward already claimed. A caller that reaches
        /// a failure for any other reason would still show this sentence if it uses this key.
        /// </summary>
        public static readonly LocalizationKey RewardClaimFailedDescription =
            new LocalizationKey("RewardClaimFailedDescription", "Oh, it looks like you already claimed it.");

        /// <summary>
        /// Its English text is not a sentence but "en", the two-letter ISO 639-1 code for English.
        /// Only the English value is set here. Any code that reads this key expects a language
        /// code, not display prose, so a translation of it should keep that form.
        /// </summary>
        public static readonly LocalizationKey LanguageCode =
            new LocalizationKey("LanguageCode", "en");

        /// <summary>
        /// Last key built with the constructor form. Every key after it uses the string cast and
        /// has no English text in this class.
        /// </summary>
        public static readonly LocalizationKey MinigameSearchIngredients =
            new LocalizationKey("MinigameSearchIngredients", "Search the ingredients");

        /// <summary>
        /// From here on each key is made with the (LocalizationKey) cast on a string literal. The
        /// literal is the entire key, and these keys carry no text in this file. Language is a
        /// separate key from LanguageCode above, with a different string, so the two never resolve
        /// to the same entry.
        /// </summary>
        public static readonly LocalizationKey Language = (LocalizationKey) "Language";
        public static readonly LocalizationKey Currency = (LocalizationKey) "Currency";
        public static readonly LocalizationKey ParametersTest = (LocalizationKey) "ParametersTest";
        public static readonly LocalizationKey ID = (LocalizationKey) "ID";
        /// <summary>
        /// Button labels continue here without text. ButtonCookAlreadyCooking is its own key, not a
        /// variant of ButtonCook. A cook button that shows two states therefore needs both table
        /// entries.
        /// </summary>
        public static readonly LocalizationKey ButtonNext = (LocalizationKey) "ButtonNext";
        public static readonly LocalizationKey ButtonRefresh = (LocalizationKey) "ButtonRefresh";
        public static readonly LocalizationKey ButtonCook = (LocalizationKey) "ButtonCook";
        public static readonly LocalizationKey ButtonCookAlreadyCooking = (LocalizationKey) "ButtonCookAlreadyCooking";
        public static readonly LocalizationKey ButtonBuy = (LocalizationKey) "ButtonBuy";
        public static readonly LocalizationKey ButtonSelect = (LocalizationKey) "ButtonSelect";
        public static readonly LocalizationKey ButtonCollect = (LocalizationKey) "ButtonCollect";
        public static readonly LocalizationKey ButtonContinue = (LocalizationKey) "ButtonContinue";
        public static readonly LocalizationKey ButtonOpen = (LocalizationKey) "ButtonOpen";
        public static readonly LocalizationKey ButtonUse = (LocalizationKey) "ButtonUse";
        public static readonly LocalizationKey ButtonCopy = (LocalizationKey) "ButtonCopy";
        public static readonly LocalizationKey ButtonSeason = (LocalizationKey) "ButtonSeason";
        public static readonly LocalizationKey ButtonFinish = (LocalizationKey) "ButtonFinish";
        public static readonly LocalizationKey ButtonReduce = (LocalizationKey) "ButtonReduce";
        public static readonly LocalizationKey ButtonSave = (LocalizationKey) "ButtonSave";
        public static readonly LocalizationKey ButtonWatch = (LocalizationKey) "ButtonWatch";
        public static readonly LocalizationKey ButtonRetry = (LocalizationKey) "ButtonRetry";
        public static readonly LocalizationKey ButtonSkip = (LocalizationKey) "ButtonSkip";
        /// <summary>
        /// Plain label keys for loading, reward, follower, level and tip texts. Each is an
        /// independent string key, and the Text suffix is part of the string.
        /// </summary>
        public static readonly LocalizationKey LoadingText = (LocalizationKey) "LoadingText";
        public static readonly LocalizationKey RewardText = (LocalizationKey) "RewardText";
        public static readonly LocalizationKey FollowersText = (LocalizationKey) "FollowersText";
        public static readonly LocalizationKey LvlText = (LocalizationKey) "LvlText";
        public static readonly LocalizationKey TipsText = (LocalizationKey) "TipsText";
        /// <summary>
        /// Pop-up strings are not cased consistently. PassiveTimerPopUpTitle and AlertPopUp use
        /// PopUp, while RefillStarsPopupTitle, PopupRefreshText and OptionsSupportPopupMessage use
        /// Popup. Casing is part of each key, so these cannot be found by one case-sensitive
        /// search.
        /// </summary>
        public static readonly LocalizationKey LoadingVideoPopUpText = (LocalizationKey) "LoadingVideoPopUpText";
        public static readonly LocalizationKey PassiveTimerPopUpTitle = (LocalizationKey) "PassiveTimerPopUpTitle";
        public static readonly LocalizationKey PassiveTimerPopUpReduce = (LocalizationKey) "PassiveTimerPopUpReduce";
        public static readonly LocalizationKey AlertPopUp = (LocalizationKey) "AlertPopUp";
        public static readonly LocalizationKey ChooseBagPopUp = (LocalizationKey) "ChooseBagPopUp";
        /// <summary>
        /// The refill keys are a title, a button, one question, then one RefillStatement key per
        /// action name: baking, blending, boiling, mixing, processing, refrigerating and resting.
        /// An action outside that list has no statement key in this class.
        /// </summary>
        public static readonly LocalizationKey RefillStarsPopupTitle = (LocalizationKey) "RefillStarsPopupTitle";
        public static readonly LocalizationKey RefillStarsButton = (LocalizationKey) "RefillStarsButton";
        public static readonly LocalizationKey RefillQuestion = (LocalizationKey) "RefillQuestion";
        public static readonly LocalizationKey RefillStatementBaking = (LocalizationKey) "RefillStatementBaking";
        public static readonly LocalizationKey RefillStatementBlending = (LocalizationKey) "RefillStatementBlending";
        public static readonly LocalizationKey RefillStatementBoiling = (LocalizationKey) "RefillStatementBoiling";
        public static readonly LocalizationKey RefillStatementMixing = (LocalizationKey) "RefillStatementMixing";
        public static readonly LocalizationKey RefillStatementProcessing = (LocalizationKey) "RefillStatementProcessing";
        public static readonly LocalizationKey RefillStatementRefrigerating = (LocalizationKey) "RefillStatementRefrigerating";
        public static readonly LocalizationKey RefillStatementResting = (LocalizationKey) "RefillStatementResting";
        /// <summary>
        /// Explanation text for the watch-an-ad refill option. The success key follows on the next
        /// line.
        /// </summary>
        public static readonly LocalizationKey RefillStarsWatchAdExplanation = (LocalizationKey) "RefillStarsWatchAdExplanation";
        /// <summary>
        /// The literal RefillStarsSucces is the key exactly as it stands. Editing any letter of it
        /// names a different entry unless the table is edited to match.
        /// </summary>
        public static readonly LocalizationKey RefillStarsSucces = (LocalizationKey) "RefillStarsSucces";
        public static readonly LocalizationKey AvatarCreationYourName = (LocalizationKey) "AvatarCreationYourName";
        /// <summary>
        /// Tablet screen keys begin here. The parts after Tablet (Header, Shop, Blog, Recipes,
        /// GuestInvite, Challenges) group them by screen, but only by naming; nothing in the code
        /// links keys of one group.
        /// </summary>
        public static readonly LocalizationKey TabletHeaderStartParty = (LocalizationKey) "TabletHeaderStartParty";
        public static readonly LocalizationKey TabletHeaderFB = (LocalizationKey) "TabletHeaderFB";
        public static readonly LocalizationKey TabletShopDiscount = (LocalizationKey) "TabletShopDiscount";
        public static readonly LocalizationKey TabletShopBundle = (LocalizationKey) "TabletShopBundle";
        /// <summary>
        /// This string begins TablegBlog, not TabletBlog. A search for keys starting with
        /// TabletBlog misses it, although it sits among the blog keys.
        /// </summary>
        public static readonly LocalizationKey TablegBlogMorePosts = (LocalizationKey) "TablegBlogMorePosts";
        public static readonly LocalizationKey TabletBlogTapToCollect = (LocalizationKey) "TabletBlogTapToCollect";
        public static readonly LocalizationKey TabletBlogUnlock = (LocalizationKey) "TabletBlogUnlock";
        /// <summary>
        /// Keys for the recipes screen on the tablet: a finish-first notice, score and mastery
        /// labels, ingredient and utensil headings, and mystery-bag texts with separate sub-text
        /// and pop-up keys.
        /// </summary>
        public static readonly LocalizationKey TabletRecipesFinishBeforeStarting = (LocalizationKey) "TabletRecipesFinishBeforeStarting";
        public static readonly LocalizationKey TabletRecipesDishMasteryBonus = (LocalizationKey) "TabletRecipesDishMasteryBonus";
        public static readonly LocalizationKey TabletRecipesDishScore = (LocalizationKey) "TabletRecipesDishScore";
        public static readonly LocalizationKey TabletRecipesIngredients = (LocalizationKey) "TabletRecipesIngredients";
        public static readonly LocalizationKey TabletRecipesUtensils = (LocalizationKey) "TabletRecipesUtensils";
        public static readonly LocalizationKey TabletRecipesMysteryBag = (LocalizationKey) "TabletRecipesMysteryBag";
        public static readonly LocalizationKey TabletRecipesMysteryBagSubText = (LocalizationKey) "TabletRecipesMysteryBagSubText";
        public static readonly LocalizationKey TabletRecipesMysteryBagPopUpText = (LocalizationKey) "TabletRecipesMysteryBagPopUpText";
        public static readonly LocalizationKey TabletRecipesNotEnoughSCPopUpTitle = (LocalizationKey) "TabletRecipesNotEnoughSCPopUpTitle";
        public static readonly LocalizationKey TabletRecipesNotEnoughSCPopUpText = (LocalizationKey) "TabletRecipesNotEnoughSCPopUpText";
        /// <summary>
        /// Guest invitation labels. TabletGuestInviteSeats and TabletGuestInviteAvailableSeats are
        /// distinct keys, so changing the wording of one leaves the other untouched.
        /// </summary>
        public static readonly LocalizationKey TabletGuestInviteAvailableGuests = (LocalizationKey) "TabletGuestInviteAvailableGuests";
        public static readonly LocalizationKey TabletGuestInviteSeats = (LocalizationKey) "TabletGuestInviteSeats";
        public static readonly LocalizationKey TabletGuestInviteGuestLikes = (LocalizationKey) "TabletGuestInviteGuestLikes";
        public static readonly LocalizationKey TabletGuestInviteAvailableSeats = (LocalizationKey) "TabletGuestInviteAvailableSeats";
        public static readonly LocalizationKey TabletGuestInviteWatchVideoPopUp = (LocalizationKey) "TabletGuestInviteWatchVideoPopUp";
        /// <summary>
        /// Notice for a recipe slot already in use during guest recipe selection. Like the other
        /// keys, it holds no state about the slot itself.
        /// </summary>
        public static readonly LocalizationKey TabletGuestRecipeSelectionSlotInUse = (LocalizationKey) "TabletGuestRecipeSelectionSlotInUse";
        public static readonly LocalizationKey TabletQuestsWatchVideoPopUp = (LocalizationKey) "TabletQuestsWatchVideoPopUp";
        /// <summary>
        /// Challenge screen labels. TabletChallengesCook and ButtonCook are separate keys, so the
        /// two can be worded differently.
        /// </summary>
        public static readonly LocalizationKey TabletChallengesDoneText = (LocalizationKey) "TabletChallengesDoneText";
        public static readonly LocalizationKey TabletChallengesNextChallenge = (LocalizationKey) "TabletChallengesNextChallenge";
        public static readonly LocalizationKey TabletChallengesYouCooked = (LocalizationKey) "TabletChallengesYouCooked";
        public static readonly LocalizationKey TabletChallengesCook = (LocalizationKey) "TabletChallengesCook";
        /// <summary>
        /// Three store-name keys that differ only in their final level number, 1 to 3. A fourth
        /// level would need a new key here and a matching table entry.
        /// </summary>
        public static readonly LocalizationKey IngredientBagStoreNameLevel1 = (LocalizationKey) "IngredientBagStoreNameLevel1";
        public static readonly LocalizationKey IngredientBagStoreNameLevel2 = (LocalizationKey) "IngredientBagStoreNameLevel2";
        public static readonly LocalizationKey IngredientBagStoreNameLevel3 = (LocalizationKey) "IngredientBagStoreNameLevel3";
        public static readonly LocalizationKey PhoneStartRecipe = (LocalizationKey) "PhoneStartRecipe";
        /// <summary>
        /// The party result family is split across this class: two cast-only keys here, and three
        /// text-carrying keys near the top. Search both places when changing the result screen's
        /// wording.
        /// </summary>
        public static readonly LocalizationKey PartyResultYourDinnerScore = (LocalizationKey) "PartyResultYourDinnerScore";
        public static readonly LocalizationKey PartyResultLevelUp = (LocalizationKey) "PartyResultLevelUp";
        /// <summary>
        /// Reward labels for tips and bags. They are separate from RewardText above, which has no
        /// suffix naming a reward kind.
        /// </summary>
        public static readonly LocalizationKey RewardTips = (LocalizationKey) "RewardTips";
        public static readonly LocalizationKey RewardBag = (LocalizationKey) "RewardBag";
        /// <summary>
        /// Options screen labels. Connect and Disconnect are separate keys, as are the terms,
        /// privacy, credits and support entries. A support pop-up message follows under its own
        /// key.
        /// </summary>
        public static readonly LocalizationKey OptionsMusic = (LocalizationKey) "OptionsMusic";
        public static readonly LocalizationKey OptionsSoundFX = (LocalizationKey) "OptionsSoundFX";
        public static readonly LocalizationKey OptionsNotifications = (LocalizationKey) "OptionsNotifications";
        public static readonly LocalizationKey OptionsLanguage = (LocalizationKey) "OptionsLanguage";
        public static readonly LocalizationKey OptionsConnect = (LocalizationKey) "OptionsConnect";
        public static readonly LocalizationKey OptionsDisconnect = (LocalizationKey) "OptionsDisconnect";
        public static readonly LocalizationKey OptionsRateUs = (LocalizationKey) "OptionsRateUs";
        public static readonly LocalizationKey OptionsRestorePurchases = (LocalizationKey) "OptionsRestorePurchases";
        public static readonly LocalizationKey OptionsTermsOfService = (LocalizationKey) "OptionsTermsOfService";
        public static readonly LocalizationKey OptionsPrivacyPolicy = (LocalizationKey) "OptionsPrivacyPolicy";
        public static readonly LocalizationKey OptionsCredits = (LocalizationKey) "OptionsCredits";
        public static readonly LocalizationKey OptionsSupport = (LocalizationKey) "OptionsSupport";
        public static readonly LocalizationKey OptionsSupportPopupMessage = (LocalizationKey) "OptionsSupportPopupMessage";
        /// <summary>
        /// Restore-purchase keys use the prefix OptionRestore, without the s of Options. Each
        /// string, including Successfull and Faill, must be used letter for letter to match its
        /// entry.
        /// </summary>
        public static readonly LocalizationKey OptionRestoreTitleSuccessfull = (LocalizationKey) "OptionRestoreTitleSuccessfull";
        public static readonly LocalizationKey OptionRestoreMessageSuccessfull = (LocalizationKey) "OptionRestoreMessageSuccessfull";
        public static readonly LocalizationKey OptionRestoreOK = (LocalizationKey) "OptionRestoreOK";
        /// <summary>
        /// A progress label for a restore in flight. It sits between the success and fail key
        /// pairs, but its position has no effect.
        /// </summary>
        public static readonly LocalizationKey OptionRestoring = (LocalizationKey) "OptionRestoring";
        public static readonly LocalizationKey OptionRestoreTitleFaill = (LocalizationKey) "OptionRestoreTitleFaill";
        public static readonly LocalizationKey OptionRestoreMessageFail = (LocalizationKey) "OptionRestoreMessageFail";
        /// <summary>
        /// Title and description for a quit confirmation. Its buttons are not named after it.
        /// </summary>
        public static readonly LocalizationKey QuitGamePopupTitle = (LocalizationKey) "QuitGamePopupTitle";
        public static readonly LocalizationKey QuitGamePopupDescription = (LocalizationKey) "QuitGamePopupDescription";
        /// <summary>
        /// These two carry no pop-up name in their strings. They can label the confirm and cancel
        /// buttons of any two-choice pop-up, including the quit pop-up above.
        /// </summary>
        public static readonly LocalizationKey GamePopupConfirmation = (LocalizationKey) "GamePopupConfirmation";
        public static readonly LocalizationKey GamePopupCancel = (LocalizationKey) "GamePopupCancel";
        /// <summary>
        /// Utensil prompts: a call to action and a requirement notice. They have no utensil named
        /// in the string, so the specific utensil comes from the Utensils keys further down.
        /// </summary>
        public static readonly LocalizationKey UtensilCallToAction = (LocalizationKey) "UtensilCallToAction";
        public static readonly LocalizationKey UtensilRequired = (LocalizationKey) "UtensilRequired";
        /// <summary>
        /// One key per kind of unlock: kitchen visual, cuisine, recipe, dinner party dish slot,
        /// inventory dish slot, recipe slot, table seat and player level.
        /// </summary>
        public static readonly LocalizationKey UnlockedKitchenVisual = (LocalizationKey) "UnlockedKitchenVisual";
        public static readonly LocalizationKey UnlockedCuisine = (LocalizationKey) "UnlockedCuisine";
        public static readonly LocalizationKey UnlockedRecipe = (LocalizationKey) "UnlockedRecipe";
        public static readonly LocalizationKey UnlockedDinnerPartyDishSlot = (LocalizationKey) "UnlockedDinnerPartyDishSlot";
        public static readonly LocalizationKey UnlockedInventoryDishSlot = (LocalizationKey) "UnlockedInventoryDishSlot";
        /// <summary>
        /// This string ends with U+FEFF, a zero-width no-break space that most editors do not show,
        /// so the key is "UnlockedRecipeSlot" plus one extra character. Under ordinal comparison,
        /// the default for string equality and for Dictionary string keys, it does not equal
        /// "UnlockedRecipeSlot". Retyping the literal by hand drops the character and names a
        /// different key.
        /// </summary>
        public static readonly LocalizationKey UnlockedRecipeSlot = (LocalizationKey) "UnlockedRecipeSlot\uFEFF";
        /// <summary>
        /// Carries the same trailing U+FEFF as UnlockedRecipeSlot. These are the only two strings
        /// in this class with it; every other Unlocked key ends at its last visible letter.
        /// </summary>
        public static readonly LocalizationKey UnlockedTableSeat = (LocalizationKey) "UnlockedTableSeat\uFEFF";
        public static readonly LocalizationKey UnlockedPlayerLevel = (LocalizationKey) "UnlockedPlayerLevel";
        /// <summary>
        /// A prompt to choose a quest, separate from QuestRequirements and DiscardQuest in the
        /// text-carrying block.
        /// </summary>
        public static readonly LocalizationKey SelectQuest = (LocalizationKey) "SelectQuest";
        /// <summary>
        /// One key per cuisine. Each string is Cuisine plus a PascalCase name, with And spelled out
        /// where two kinds are combined, as in CakesAndPies and JuicesAndSmoothies.
        /// </summary>
        public static readonly LocalizationKey CuisineItalian = (LocalizationKey) "CuisineItalian";
        public static readonly LocalizationKey CuisineCakesAndPies = (LocalizationKey) "CuisineCakesAndPies";
        public static readonly LocalizationKey CuisineNorthAmerican = (LocalizationKey) "CuisineNorthAmerican";
        public static readonly LocalizationKey CuisineFrench = (LocalizationKey) "CuisineFrench";
        public static readonly LocalizationKey CuisineJuicesAndSmoothies = (LocalizationKey) "CuisineJuicesAndSmoothies";
        public static readonly LocalizationKey CuisineSoups = (LocalizationKey) "CuisineSoups";
        public static readonly LocalizationKey CuisineJapanese = (LocalizationKey) "CuisineJapanese";
        public static readonly LocalizationKey CuisineDesserts = (LocalizationKey) "CuisineDesserts";
        public static readonly LocalizationKey CuisineIndian = (LocalizationKey) "CuisineIndian";
        /// <summary>
        /// Recipe name keys. Each is Recipe plus the dish name, and the same dish name recurs in
        /// the step keys and in the RealRecipeInstructions keys further down.
        /// </summary>
        public static readonly LocalizationKey RecipePizzaMargherita = (LocalizationKey) "RecipePizzaMargherita";
        /// <summary>
        /// RecipeTutorialRecipe is the only Recipe key with no RealRecipeInstructions key of the
        /// same dish name. Each of the other Recipe keys has one, declared in the same order as
        /// here.
        /// </summary>
        public static readonly LocalizationKey RecipeTutorialRecipe = (LocalizationKey) "RecipeTutorialRecipe";
        public static readonly LocalizationKey RecipePestoPasta = (LocalizationKey) "RecipePestoPasta";
        public static readonly LocalizationKey RecipePastaPuttanesca = (LocalizationKey) "RecipePastaPuttanesca";
        public static readonly LocalizationKey RecipeSicilianCaponata = (LocalizationKey) "RecipeSicilianCaponata";
        public static readonly LocalizationKey RecipePorchetta = (LocalizationKey) "RecipePorchetta";
        public static readonly LocalizationKey RecipeApplePie = (LocalizationKey) "RecipeApplePie";
        public static readonly LocalizationKey RecipeTropicalCoconutCake = (LocalizationKey) "RecipeTropicalCoconutCake";
        public static readonly LocalizationKey RecipeCarrotCake = (LocalizationKey) "RecipeCarrotCake";
        public static readonly LocalizationKey RecipeChocolateRaspberryCake = (LocalizationKey) "RecipeChocolateRaspberryCake";
        public static readonly LocalizationKey RecipeStrawberryTart = (LocalizationKey) "RecipeStrawberryTart";
        public static readonly LocalizationKey RecipeClassicHamburger = (LocalizationKey) "RecipeClassicHamburger";
        public static readonly LocalizationKey RecipePulledPork = (LocalizationKey) "RecipePulledPork";
        public static readonly LocalizationKey RecipeBlueberryPancake = (LocalizationKey) "RecipeBlueberryPancake";
        public static readonly LocalizationKey RecipeBuffaloWings = (LocalizationKey) "RecipeBuffaloWings";
        public static readonly LocalizationKey RecipeCaesarSalad = (LocalizationKey) "RecipeCaesarSalad";
        public static readonly LocalizationKey RecipeGratinDauphinois = (LocalizationKey) "RecipeGratinDauphinois";
        public static readonly LocalizationKey RecipeQuicheLorraine = (LocalizationKey) "RecipeQuicheLorraine";
        public static readonly LocalizationKey RecipeCryingLambGigot = (LocalizationKey) "RecipeCryingLambGigot";
        public static readonly LocalizationKey RecipeRatatouille = (LocalizationKey) "RecipeRatatouille";
        public static readonly LocalizationKey RecipeBoeufBourguignon = (LocalizationKey) "RecipeBoeufBourguignon";
        public static readonly LocalizationKey RecipeVirginPinaColada = (LocalizationKey) "RecipeVirginPinaColada";
        public static readonly LocalizationKey RecipeStrawberryCoconutCocktail = (LocalizationKey) "RecipeStrawberryCoconutCocktail";
        public static readonly LocalizationKey RecipeVanillaMangoLassi = (LocalizationKey) "RecipeVanillaMangoLassi";
        public static readonly LocalizationKey RecipeChocolateSmoothie = (LocalizationKey) "RecipeChocolateSmoothie";
        public static readonly LocalizationKey RecipeGreenSmoothie = (LocalizationKey) "RecipeGreenSmoothie";
        public static readonly LocalizationKey RecipePho = (LocalizationKey) "RecipePho";
        public static readonly LocalizationKey RecipeGazpacho = (LocalizationKey) "RecipeGazpacho";
        public static readonly LocalizationKey RecipeOnionSoup = (LocalizationKey) "RecipeOnionSoup";
        public static readonly LocalizationKey RecipeCreamyWhiteVegetablesSoup = (LocalizationKey) "RecipeCreamyWhiteVegetablesSoup";
        public static readonly LocalizationKey RecipeLentilAndTomatoSoup = (LocalizationKey) "RecipeLentilAndTomatoSoup";
        public static readonly LocalizationKey RecipeOkonomiyaki = (LocalizationKey) "RecipeOkonomiyaki";
        public static readonly LocalizationKey RecipeEbiMayo = (LocalizationKey) "RecipeEbiMayo";
        public static readonly LocalizationKey RecipeYakitori = (LocalizationKey) "RecipeYakitori";
        public static readonly LocalizationKey RecipeShrimpSushi = (LocalizationKey) "RecipeShrimpSushi";
        public static readonly LocalizationKey RecipeVegetarianSushi = (LocalizationKey) "RecipeVegetarianSushi";
        public static readonly LocalizationKey RecipeLimeAndMintSorbet = (LocalizationKey) "RecipeLimeAndMintSorbet";
        public static readonly LocalizationKey RecipeCremeBrulee = (LocalizationKey) "RecipeCremeBrulee";
        public static readonly LocalizationKey RecipeVanillaChocolateMuffins = (LocalizationKey) "RecipeVanillaChocolateMuffins";
        public static readonly LocalizationKey RecipePavlova = (LocalizationKey) "RecipePavlova";
        public static readonly LocalizationKey RecipeZabaglione = (LocalizationKey) "RecipeZabaglione";
        public static readonly LocalizationKey RecipeSamosas = (LocalizationKey) "RecipeSamosas";
        public static readonly LocalizationKey RecipeDhal = (LocalizationKey) "RecipeDhal";
        public static readonly LocalizationKey RecipeButterChicken = (LocalizationKey) "RecipeButterChicken";
        public static readonly LocalizationKey RecipeMadrasCurry = (LocalizationKey) "RecipeMadrasCurry";
        public static readonly LocalizationKey RecipeRoganJosh = (LocalizationKey) "RecipeRoganJosh";
        /// <summary>
        /// Performance grades declared in the order Good, Great, Perfect. The order carries no
        /// value, since each is a separate key, so any mapping from a score to a grade has to be
        /// made by the code that picks the key.
        /// </summary>
        public static readonly LocalizationKey MinigamePerformanceGood = (LocalizationKey) "MinigamePerformanceGood";
        public static readonly LocalizationKey MinigamePerformanceGreat = (LocalizationKey) "MinigamePerformanceGreat";
        public static readonly LocalizationKey MinigamePerformancePerfect = (LocalizationKey) "MinigamePerformancePerfect";
        /// <summary>
        /// Minigame status labels for finished, ready and turning an appliance on.
        /// </summary>
        public static readonly LocalizationKey MinigameFinished = (LocalizationKey) "MinigameFinished";
        public static readonly LocalizationKey MinigameReady = (LocalizationKey) "MinigameReady";
        public static readonly LocalizationKey MinigameTurnOn = (LocalizationKey) "MinigameTurnOn";
        /// <summary>
        /// The string here is MingameTurnOff, without the i of Minigame, while its partner is
        /// MinigameTurnOn. The two cannot be built from one shared prefix, and each has to be
        /// matched as written.
        /// </summary>
        public static readonly LocalizationKey MingameTurnOff = (LocalizationKey) "MingameTurnOff";
        /// <summary>
        /// Minigame tutorial keys: a close label, then one instruction key per minigame kind
        /// (sorting, stirring, slicing, kneading, rolling, grating, pasta, straining, chopping,
        /// peeling).
        /// </summary>
        public static readonly LocalizationKey MinigameTutorialInstructionClose = (LocalizationKey) "MinigameTutorialInstructionClose";
        /// <summary>
        /// Sits among the minigame tutorial keys, but its string starts with Tutorial and lacks the
        /// Minigame prefix, so a search on MinigameTutorial misses it.
        /// </summary>
        public static readonly LocalizationKey TutorialTapToContinue = (LocalizationKey) "TutorialTapToContinue";
        public static readonly LocalizationKey MinigameTutorialInstructionSorting = (LocalizationKey) "MinigameTutorialInstructionSorting";
        public static readonly LocalizationKey MinigameTutorialInstructionStirring = (LocalizationKey) "MinigameTutorialInstructionStirring";
        public static readonly LocalizationKey MinigameTutorialInstructionSlicing = (LocalizationKey) "MinigameTutorialInstructionSlicing";
        public static readonly LocalizationKey MinigameTutorialInstructionKneading = (LocalizationKey) "MinigameTutorialInstructionKneading";
        public static readonly LocalizationKey MinigameTutorialInstructionRolling = (LocalizationKey) "MinigameTutorialInstructionRolling";
        public static readonly LocalizationKey MinigameTutorialInstructionGrating = (LocalizationKey) "MinigameTutorialInstructionGrating";
        public static readonly LocalizationKey MinigameTutorialInstructionPasta = (LocalizationKey) "MinigameTutorialInstructionPasta";
        public static readonly LocalizationKey MinigameTutorialInstructionStraining = (LocalizationKey) "MinigameTutorialInstructionStraining";
        public static readonly LocalizationKey MinigameTutorialInstructionChopping = (LocalizationKey) "MinigameTutorialInstructionChopping";
        public static readonly LocalizationKey MinigameTutorialInstructionPeeling = (LocalizationKey) "MinigameTutorialInstructionPeeling";
        /// <summary>
        /// Guest comment keys follow the pattern GuestComment, then Good or Bad, then a guest name,
        /// then a two-digit number. This block and the three after it (Good02, Bad01, Bad02) each
        /// list the same 26 names in the same order. Each guest therefore has four comment keys,
        /// and adding a guest needs one new key in each block to keep them parallel.
        /// </summary>
        public static readonly LocalizationKey GuestCommentGoodMark01 = (LocalizationKey) "GuestCommentGoodMark01";
        public static readonly LocalizationKey GuestCommentGoodTim01 = (LocalizationKey) "GuestCommentGoodTim01";
        public static readonly LocalizationKey GuestCommentGoodMike01 = (LocalizationKey) "GuestCommentGoodMike01";
        public static readonly LocalizationKey GuestCommentGoodBob01 = (LocalizationKey) "GuestCommentGoodBob01";
        public static readonly LocalizationKey GuestCommentGoodAldo01 = (LocalizationKey) "GuestCommentGoodAldo01";
        public static readonly LocalizationKey GuestCommentGoodWill01 = (LocalizationKey) "GuestCommentGoodWill01";
        public static readonly LocalizationKey GuestCommentGoodRalph01 = (LocalizationKey) "GuestCommentGoodRalph01";
        public static readonly LocalizationKey GuestCommentGoodLee01 = (LocalizationKey) "GuestCommentGoodLee01";
        public static readonly LocalizationKey GuestCommentGoodFarid01 = (LocalizationKey) "GuestCommentGoodFarid01";
        public static readonly LocalizationKey GuestCommentGoodHenri01 = (LocalizationKey) "GuestCommentGoodHenri01";
        public static readonly LocalizationKey GuestCommentGoodDiego01 = (LocalizationKey) "GuestCommentGoodDiego01";
        public static readonly LocalizationKey GuestCommentGoodCarla01 = (LocalizationKey) "GuestCommentGoodCarla01";
        public static readonly LocalizationKey GuestCommentGoodAgnet01 = (LocalizationKey) "GuestCommentGoodAgnet01";
        public static readonly LocalizationKey GuestCommentGoodAnna01 = (LocalizationKey) "GuestCommentGoodAnna01";
        public static readonly LocalizationKey GuestCommentGoodEva01 = (LocalizationKey) "GuestCommentGoodEva01";
        public static readonly LocalizationKey GuestCommentGoodBella01 = (LocalizationKey) "GuestCommentGoodBella01";
        public static readonly LocalizationKey GuestCommentGoodCelia01 = (LocalizationKey) "GuestCommentGoodCelia01";
        public static readonly LocalizationKey GuestCommentGoodChloe01 = (LocalizationKey) "GuestCommentGoodChloe01";
        public static readonly LocalizationKey GuestCommentGoodHilda01 = (LocalizationKey) "GuestCommentGoodHilda01";
        public static readonly LocalizationKey GuestCommentGoodJill01 = (LocalizationKey) "GuestCommentGoodJill01";
        public static readonly LocalizationKey GuestCommentGoodSonia01 = (LocalizationKey) "GuestCommentGoodSonia01";
        public static readonly LocalizationKey GuestCommentGoodZaria01 = (LocalizationKey) "GuestCommentGoodZaria01";
        public static readonly LocalizationKey GuestCommentGoodOlga01 = (LocalizationKey) "GuestCommentGoodOlga01";
        public static readonly LocalizationKey GuestCommentGoodMia01 = (LocalizationKey) "GuestCommentGoodMia01";
        public static readonly LocalizationKey GuestCommentGoodAmy01 = (LocalizationKey) "GuestCommentGoodAmy01";
        public static readonly LocalizationKey GuestCommentGoodKaty01 = (LocalizationKey) "GuestCommentGoodKaty01";
        /// <summary>
        /// Second good comment per guest, with names in the same order as the 01 block. A guest's
        /// position is the same in all four blocks, so the first line of each block belongs to the
        /// same guest.
        /// </summary>
        public static readonly LocalizationKey GuestCommentGoodMark02 = (LocalizationKey) "GuestCommentGoodMark02";
        public static readonly LocalizationKey GuestCommentGoodTim02 = (LocalizationKey) "GuestCommentGoodTim02";
        public static readonly LocalizationKey GuestCommentGoodMike02 = (LocalizationKey) "GuestCommentGoodMike02";
        public static readonly LocalizationKey GuestCommentGoodBob02 = (LocalizationKey) "GuestCommentGoodBob02";
        public static readonly LocalizationKey GuestCommentGoodAldo02 = (LocalizationKey) "GuestCommentGoodAldo02";
        public static readonly LocalizationKey GuestCommentGoodWill02 = (LocalizationKey) "GuestCommentGoodWill02";
        public static readonly LocalizationKey GuestCommentGoodRalph02 = (LocalizationKey) "GuestCommentGoodRalph02";
        public static readonly LocalizationKey GuestCommentGoodLee02 = (LocalizationKey) "GuestCommentGoodLee02";
        public static readonly LocalizationKey GuestCommentGoodFarid02 = (LocalizationKey) "GuestCommentGoodFarid02";
        public static readonly LocalizationKey GuestCommentGoodHenri02 = (LocalizationKey) "GuestCommentGoodHenri02";
        public static readonly LocalizationKey GuestCommentGoodDiego02 = (LocalizationKey) "GuestCommentGoodDiego02";
        public static readonly LocalizationKey GuestCommentGoodCarla02 = (LocalizationKey) "GuestCommentGoodCarla02";
        public static readonly LocalizationKey GuestCommentGoodAgnet02 = (LocalizationKey) "GuestCommentGoodAgnet02";
        public static readonly LocalizationKey GuestCommentGoodAnna02 = (LocalizationKey) "GuestCommentGoodAnna02";
        public static readonly LocalizationKey GuestCommentGoodEva02 = (LocalizationKey) "GuestCommentGoodEva02";
        public static readonly LocalizationKey GuestCommentGoodBella02 = (LocalizationKey) "GuestCommentGoodBella02";
        public static readonly LocalizationKey GuestCommentGoodCelia02 = (LocalizationKey) "GuestCommentGoodCelia02";
        public static readonly LocalizationKey GuestCommentGoodChloe02 = (LocalizationKey) "GuestCommentGoodChloe02";
        public static readonly LocalizationKey GuestCommentGoodHilda02 = (LocalizationKey) "GuestCommentGoodHilda02";
        public static readonly LocalizationKey GuestCommentGoodJill02 = (LocalizationKey) "GuestCommentGoodJill02";
        public static readonly LocalizationKey GuestCommentGoodSonia02 = (LocalizationKey) "GuestCommentGoodSonia02";
        public static readonly LocalizationKey GuestCommentGoodZaria02 = (LocalizationKey) "GuestCommentGoodZaria02";
        public static readonly LocalizationKey GuestCommentGoodOlga02 = (LocalizationKey) "GuestCommentGoodOlga02";
        public static readonly LocalizationKey GuestCommentGoodMia02 = (LocalizationKey) "GuestCommentGoodMia02";
        public static readonly LocalizationKey GuestCommentGoodAmy02 = (LocalizationKey) "GuestCommentGoodAmy02";
        public static readonly LocalizationKey GuestCommentGoodKaty02 = (LocalizationKey) "GuestCommentGoodKaty02";
        /// <summary>
        /// First bad comment per guest. It mirrors the Good01 block name for name, with only the
        /// word Bad and the number differing.
        /// </summary>
        public static readonly LocalizationKey GuestCommentBadMark01 = (LocalizationKey) "GuestCommentBadMark01";
        public static readonly LocalizationKey GuestCommentBadTim01 = (LocalizationKey) "GuestCommentBadTim01";
        public static readonly LocalizationKey GuestCommentBadMike01 = (LocalizationKey) "GuestCommentBadMike01";
        public static readonly LocalizationKey GuestCommentBadBob01 = (LocalizationKey) "GuestCommentBadBob01";
        public static readonly LocalizationKey GuestCommentBadAldo01 = (LocalizationKey) "GuestCommentBadAldo01";
        public static readonly LocalizationKey GuestCommentBadWill01 = (LocalizationKey) "GuestCommentBadWill01";
        public static readonly LocalizationKey GuestCommentBadRalph01 = (LocalizationKey) "GuestCommentBadRalph01";
        public static readonly LocalizationKey GuestCommentBadLee01 = (LocalizationKey) "GuestCommentBadLee01";
        public static readonly LocalizationKey GuestCommentBadFarid01 = (LocalizationKey) "GuestCommentBadFarid01";
        public static readonly LocalizationKey GuestCommentBadHenri01 = (LocalizationKey) "GuestCommentBadHenri01";
        public static readonly LocalizationKey GuestCommentBadDiego01 = (LocalizationKey) "GuestCommentBadDiego01";
        public static readonly LocalizationKey GuestCommentBadCarla01 = (LocalizationKey) "GuestCommentBadCarla01";
        public static readonly LocalizationKey GuestCommentBadAgnet01 = (LocalizationKey) "GuestCommentBadAgnet01";
        public static readonly LocalizationKey GuestCommentBadAnna01 = (LocalizationKey) "GuestCommentBadAnna01";
        public static readonly LocalizationKey GuestCommentBadEva01 = (LocalizationKey) "GuestCommentBadEva01";
        public static readonly LocalizationKey GuestCommentBadBella01 = (LocalizationKey) "GuestCommentBadBella01";
        public static readonly LocalizationKey GuestCommentBadCelia01 = (LocalizationKey) "GuestCommentBadCelia01";
        public static readonly LocalizationKey GuestCommentBadChloe01 = (LocalizationKey) "GuestCommentBadChloe01";
        public static readonly LocalizationKey GuestCommentBadHilda01 = (LocalizationKey) "GuestCommentBadHilda01";
        public static readonly LocalizationKey GuestCommentBadJill01 = (LocalizationKey) "GuestCommentBadJill01";
        public static readonly LocalizationKey GuestCommentBadSonia01 = (LocalizationKey) "GuestCommentBadSonia01";
        public static readonly LocalizationKey GuestCommentBadZaria01 = (LocalizationKey) "GuestCommentBadZaria01";
        public static readonly LocalizationKey GuestCommentBadOlga01 = (LocalizationKey) "GuestCommentBadOlga01";
        public static readonly LocalizationKey GuestCommentBadMia01 = (LocalizationKey) "GuestCommentBadMia01";
        public static readonly LocalizationKey GuestCommentBadAmy01 = (LocalizationKey) "GuestCommentBadAmy01";
        public static readonly LocalizationKey GuestCommentBadKaty01 = (LocalizationKey) "GuestCommentBadKaty01";
        /// <summary>
        /// Second bad comment per guest, closing the four parallel blocks. A guest missing from any
        /// block would have no key for that slot.
        /// </summary>
        public static readonly LocalizationKey GuestCommentBadMark02 = (LocalizationKey) "GuestCommentBadMark02";
        public static readonly LocalizationKey GuestCommentBadTim02 = (LocalizationKey) "GuestCommentBadTim02";
        public static readonly LocalizationKey GuestCommentBadMike02 = (LocalizationKey) "GuestCommentBadMike02";
        public static readonly LocalizationKey GuestCommentBadBob02 = (LocalizationKey) "GuestCommentBadBob02";
        public static readonly LocalizationKey GuestCommentBadAldo02 = (LocalizationKey) "GuestCommentBadAldo02";
        public static readonly LocalizationKey GuestCommentBadWill02 = (LocalizationKey) "GuestCommentBadWill02";
        public static readonly LocalizationKey GuestCommentBadRalph02 = (LocalizationKey) "GuestCommentBadRalph02";
        public static readonly LocalizationKey GuestCommentBadLee02 = (LocalizationKey) "GuestCommentBadLee02";
        public static readonly LocalizationKey GuestCommentBadFarid02 = (LocalizationKey) "GuestCommentBadFarid02";
        public static readonly LocalizationKey GuestCommentBadHenri02 = (LocalizationKey) "GuestCommentBadHenri02";
        public static readonly LocalizationKey GuestCommentBadDiego02 = (LocalizationKey) "GuestCommentBadDiego02";
        public static readonly LocalizationKey GuestCommentBadCarla02 = (LocalizationKey) "GuestCommentBadCarla02";
        public static readonly LocalizationKey GuestCommentBadAgnet02 = (LocalizationKey) "GuestCommentBadAgnet02";
        public static readonly LocalizationKey GuestCommentBadAnna02 = (LocalizationKey) "GuestCommentBadAnna02";
        public static readonly LocalizationKey GuestCommentBadEva02 = (LocalizationKey) "GuestCommentBadEva02";
        public static readonly LocalizationKey GuestCommentBadBella02 = (LocalizationKey) "GuestCommentBadBella02";
        public static readonly LocalizationKey GuestCommentBadCelia02 = (LocalizationKey) "GuestCommentBadCelia02";
        public static readonly LocalizationKey GuestCommentBadChloe02 = (LocalizationKey) "GuestCommentBadChloe02";
        public static readonly LocalizationKey GuestCommentBadHilda02 = (LocalizationKey) "GuestCommentBadHilda02";
        public static readonly LocalizationKey GuestCommentBadJill02 = (LocalizationKey) "GuestCommentBadJill02";
        public static readonly LocalizationKey GuestCommentBadSonia02 = (LocalizationKey) "GuestCommentBadSonia02";
        public static readonly LocalizationKey GuestCommentBadZaria02 = (LocalizationKey) "GuestCommentBadZaria02";
        public static readonly LocalizationKey GuestCommentBadOlga02 = (LocalizationKey) "GuestCommentBadOlga02";
        public static readonly LocalizationKey GuestCommentBadMia02 = (LocalizationKey) "GuestCommentBadMia02";
        public static readonly LocalizationKey GuestCommentBadAmy02 = (LocalizationKey) "GuestCommentBadAmy02";
        public static readonly LocalizationKey GuestCommentBadKaty02 = (LocalizationKey) "GuestCommentBadKaty02";
        /// <summary>
        /// A key with no ingredient suffix, distinct from the per-ingredient keys that follow,
        /// which all share its string as their prefix.
        /// </summary>
        public static readonly LocalizationKey Ingredients = (LocalizationKey) "Ingredients";
        /// <summary>
        /// Ingredient name keys in alphabetical order of their suffix. The order makes a missing or
        /// duplicate entry easy to spot but has no effect at run time.
        /// </summary>
        public static readonly LocalizationKey IngredientsAlmond = (LocalizationKey) "IngredientsAlmond";
        public static readonly LocalizationKey IngredientsAnchovies = (LocalizationKey) "IngredientsAnchovies";
        public static readonly LocalizationKey IngredientsAonori = (LocalizationKey) "IngredientsAonori";
        public static readonly LocalizationKey IngredientsApple = (LocalizationKey) "IngredientsApple";
        public static readonly LocalizationKey IngredientsAsparagus = (LocalizationKey) "IngredientsAsparagus";
        public static readonly LocalizationKey IngredientsAvocado = (LocalizationKey) "IngredientsAvocado";
        public static readonly LocalizationKey IngredientsBacon = (LocalizationKey) "IngredientsBacon";
        public static readonly LocalizationKey IngredientsBakingPowder = (LocalizationKey) "IngredientsBakingPowder";
        public static readonly LocalizationKey IngredientsBakingSoda = (LocalizationKey) "IngredientsBakingSoda";
        public static readonly LocalizationKey IngredientsBanana = (LocalizationKey) "IngredientsBanana";
        public static readonly LocalizationKey IngredientsBasil = (LocalizationKey) "IngredientsBasil";
        public static readonly LocalizationKey IngredientsBayLeaves = (LocalizationKey) "IngredientsBayLeaves";
        public static readonly LocalizationKey IngredientsBeanSprouts = (LocalizationKey) "IngredientsBeanSprouts";
        public static readonly LocalizationKey IngredientsBeefStock = (LocalizationKey) "IngredientsBeefStock";
        public static readonly LocalizationKey IngredientsBellPepper = (LocalizationKey) "IngredientsBellPepper";
        public static readonly LocalizationKey IngredientsBlackOlives = (LocalizationKey) "IngredientsBlackOlives";
        public static readonly LocalizationKey IngredientsBlackPepper = (LocalizationKey) "IngredientsBlackPepper";
        public static readonly LocalizationKey IngredientsBlueberries = (LocalizationKey) "IngredientsBlueberries";
        public static readonly LocalizationKey IngredientsBrandy = (LocalizationKey) "IngredientsBrandy";
        public static readonly LocalizationKey IngredientsBread = (LocalizationKey) "IngredientsBread";
        public static readonly LocalizationKey IngredientsBrownSugar = (LocalizationKey) "IngredientsBrownSugar";
        public static readonly LocalizationKey IngredientsBurgerBuns = (LocalizationKey) "IngredientsBurgerBuns";
        public static readonly LocalizationKey IngredientsButter = (LocalizationKey) "IngredientsButter";
        public static readonly LocalizationKey IngredientsCabbage = (LocalizationKey) "IngredientsCabbage";
        public static readonly LocalizationKey IngredientsCacaoPowder = (LocalizationKey) "IngredientsCacaoPowder";
        public static readonly LocalizationKey IngredientsCanOfCrushedPineapple = (LocalizationKey) "IngredientsCanOfCrushedPineapple";
        public static readonly LocalizationKey IngredientsCanOfDicedTomatoes = (LocalizationKey) "IngredientsCanOfDicedTomatoes";
        public static readonly LocalizationKey IngredientsCapers = (LocalizationKey) "IngredientsCapers";
        public static readonly LocalizationKey IngredientsCardamom = (LocalizationKey) "IngredientsCardamom";
        public static readonly LocalizationKey IngredientsCarrot = (LocalizationKey) "IngredientsCarrot";
        public static readonly LocalizationKey IngredientsCauliflower = (LocalizationKey) "IngredientsCauliflower";
        public static readonly LocalizationKey IngredientsCayennePepper = (LocalizationKey) "IngredientsCayennePepper";
        public static readonly LocalizationKey IngredientsCelery = (LocalizationKey) "IngredientsCelery";
        public static readonly LocalizationKey IngredientsCheddar = (LocalizationKey) "IngredientsCheddar";
        public static readonly LocalizationKey IngredientsCherryTomatoes = (LocalizationKey) "IngredientsCherryTomatoes";
        public static readonly LocalizationKey IngredientsChickenBroth = (LocalizationKey) "IngredientsChickenBroth";
        public static readonly LocalizationKey IngredientsChickenThigh = (LocalizationKey) "IngredientsChickenThigh";
        public static readonly LocalizationKey IngredientsChickenWing = (LocalizationKey) "IngredientsChickenWing";
        public static readonly LocalizationKey IngredientsChiliPepper = (LocalizationKey) "IngredientsChiliPepper";
        public static readonly LocalizationKey IngredientsChiliPepperFlakes = (LocalizationKey) "IngredientsChiliPepperFlakes";
        public static readonly LocalizationKey IngredientsChocolate = (LocalizationKey) "IngredientsChocolate";
        public static readonly LocalizationKey IngredientsChuckSteak = (LocalizationKey) "IngredientsChuckSteak";
        public static readonly LocalizationKey IngredientsCinnamon = (LocalizationKey) "IngredientsCinnamon";
        public static readonly LocalizationKey IngredientsCloves = (LocalizationKey) "IngredientsCloves";
        public static readonly LocalizationKey IngredientsCoconutMilk = (LocalizationKey) "IngredientsCoconutMilk";
        public static readonly LocalizationKey IngredientsCoconutWater = (LocalizationKey) "IngredientsCoconutWater";
        public static readonly LocalizationKey IngredientsCoriander = (LocalizationKey) "IngredientsCoriander";
        public static readonly LocalizationKey IngredientsCream = (LocalizationKey) "IngredientsCream";
        public static readonly LocalizationKey IngredientsCucumber = (LocalizationKey) "IngredientsCucumber";
        public static readonly LocalizationKey IngredientsCumin = (LocalizationKey) "IngredientsCumin";
        public static readonly LocalizationKey IngredientsCurryLeaf = (LocalizationKey) "IngredientsCurryLeaf";
        public static readonly LocalizationKey IngredientsCurryPowder = (LocalizationKey) "IngredientsCurryPowder";
        public static readonly LocalizationKey IngredientsDashiPowder = (LocalizationKey) "IngredientsDashiPowder";
        public static readonly LocalizationKey IngredientsDesiccatedCoconut = (LocalizationKey) "IngredientsDesiccatedCoconut";
        public static readonly LocalizationKey IngredientsEgg = (LocalizationKey) "IngredientsEgg";
        public static readonly LocalizationKey IngredientsEggplant = (LocalizationKey) "IngredientsEggplant";
        public static readonly LocalizationKey IngredientsFennel = (LocalizationKey) "IngredientsFennel";
        public static readonly LocalizationKey IngredientsFishSauce = (LocalizationKey) "IngredientsFishSauce";
        public static readonly LocalizationKey IngredientsFlour = (LocalizationKey) "IngredientsFlour";
        public static readonly LocalizationKey IngredientsGalangal = (LocalizationKey) "IngredientsGalangal";
        public static readonly LocalizationKey IngredientsGaramMasala = (LocalizationKey) "IngredientsGaramMasala";
        public static readonly LocalizationKey IngredientsGarlicClove = (LocalizationKey) "IngredientsGarlicClove";
        public static readonly LocalizationKey IngredientsGinger = (LocalizationKey) "IngredientsGinger";
        public static readonly LocalizationKey IngredientsGorgonzola = (LocalizationKey) "IngredientsGorgonzola";
        public static readonly LocalizationKey IngredientsGreenLentils = (LocalizationKey) "IngredientsGreenLentils";
        public static readonly LocalizationKey IngredientsGroundBeef = (LocalizationKey) "IngredientsGroundBeef";
        public static readonly LocalizationKey IngredientsGroundCoriander = (LocalizationKey) "IngredientsGroundCoriander";
        public static readonly LocalizationKey IngredientsKaffirLime = (LocalizationKey) "IngredientsKaffirLime";
        public static readonly LocalizationKey IngredientsKatsuobushi = (LocalizationKey) "IngredientsKatsuobushi";
        public static readonly LocalizationKey IngredientsKetchup = (LocalizationKey) "IngredientsKetchup";
        public static readonly LocalizationKey IngredientsLambLeg = (LocalizationKey) "IngredientsLambLeg";
        public static readonly LocalizationKey IngredientsLambShoulder = (LocalizationKey) "IngredientsLambShoulder";
        public static readonly LocalizationKey IngredientsLeek = (LocalizationKey) "IngredientsLeek";
        public static readonly LocalizationKey IngredientsLemonJuice = (LocalizationKey) "IngredientsLemonJuice";
        public static readonly LocalizationKey IngredientsLettuce = (LocalizationKey) "IngredientsLettuce";
        public static readonly LocalizationKey IngredientsLime = (LocalizationKey) "IngredientsLime";
        public static readonly LocalizationKey IngredientsLimeJuice = (LocalizationKey) "IngredientsLimeJuice";
        public static readonly LocalizationKey IngredientsMango = (LocalizationKey) "IngredientsMango";
        public static readonly LocalizationKey IngredientsMarsala = (LocalizationKey) "IngredientsMarsala";
        public static readonly LocalizationKey IngredientsMascarpone = (LocalizationKey) "IngredientsMascarpone";
        public static readonly LocalizationKey IngredientsMayonnaise = (LocalizationKey) "IngredientsMayonnaise";
        public static readonly LocalizationKey IngredientsMilk = (LocalizationKey) "IngredientsMilk";
        public static readonly LocalizationKey IngredientsMint = (LocalizationKey) "IngredientsMint";
        public static readonly LocalizationKey IngredientsMirin = (LocalizationKey) "IngredientsMirin";
        public static readonly LocalizationKey IngredientsMozzarella = (LocalizationKey) "IngredientsMozzarella";
        public static readonly LocalizationKey IngredientsMushroom = (LocalizationKey) "IngredientsMushroom";
        public static readonly LocalizationKey IngredientsMustard = (LocalizationKey) "IngredientsMustard";
        public static readonly LocalizationKey IngredientsMustardSeeds = (LocalizationKey) "IngredientsMustardSeeds";
        public static readonly LocalizationKey IngredientsNoriSheets = (LocalizationKey) "IngredientsNoriSheets";
        public static readonly LocalizationKey IngredientsNutmeg = (LocalizationKey) "IngredientsNutmeg";
        public static readonly LocalizationKey IngredientsOliveOil = (LocalizationKey) "IngredientsOliveOil";
        public static readonly LocalizationKey IngredientsOnion = (LocalizationKey) "IngredientsOnion";
        public static readonly LocalizationKey IngredientsOregano = (LocalizationKey) "IngredientsOregano";
        public static readonly LocalizationKey IngredientsOysterSauce = (LocalizationKey) "IngredientsOysterSauce";
        public static readonly LocalizationKey IngredientsPaprika = (LocalizationKey) "IngredientsPaprika";
        public static readonly LocalizationKey IngredientsParmesan = (LocalizationKey) "IngredientsParmesan";
        public static readonly LocalizationKey IngredientsParsley = (LocalizationKey) "IngredientsParsley";
        public static readonly LocalizationKey IngredientsPassata = (LocalizationKey) "IngredientsPassata";
        public static readonly LocalizationKey IngredientsPassionFruit = (LocalizationKey) "IngredientsPassionFruit";
        public static readonly LocalizationKey IngredientsPeanuts = (LocalizationKey) "IngredientsPeanuts";
        public static readonly LocalizationKey IngredientsPearlOnions = (LocalizationKey) "IngredientsPearlOnions";
        public static readonly LocalizationKey IngredientsPineNuts = (LocalizationKey) "IngredientsPineNuts";
        public static readonly LocalizationKey IngredientsPorkBelly = (LocalizationKey) "IngredientsPorkBelly";
        public static readonly LocalizationKey IngredientsPorkShoulder = (LocalizationKey) "IngredientsPorkShoulder";
        public static readonly LocalizationKey IngredientsPotato = (LocalizationKey) "IngredientsPotato";
        public static readonly LocalizationKey IngredientsPotatoStarch = (LocalizationKey) "IngredientsPotatoStarch";
        public static readonly LocalizationKey IngredientsPrawn = (LocalizationKey) "IngredientsPrawn";
        public static readonly LocalizationKey IngredientsRaspberries = (LocalizationKey) "IngredientsRaspberries";
        public static readonly LocalizationKey IngredientsRedLentils = (LocalizationKey) "IngredientsRedLentils";
        public static readonly LocalizationKey IngredientsRedOnion = (LocalizationKey) "IngredientsRedOnion";
        public static readonly LocalizationKey IngredientsRedWine = (LocalizationKey) "IngredientsRedWine";
        public static readonly LocalizationKey IngredientsRedWineVinegar = (LocalizationKey) "IngredientsRedWineVinegar";
        public static readonly LocalizationKey IngredientsRiceNoodles = (LocalizationKey) "IngredientsRiceNoodles";
        public static readonly LocalizationKey IngredientsRiceVinegar = (LocalizationKey) "IngredientsRiceVinegar";
        public static readonly LocalizationKey IngredientsRosemary = (LocalizationKey) "IngredientsRosemary";
        public static readonly LocalizationKey IngredientsSake = (LocalizationKey) "IngredientsSake";
        public static readonly LocalizationKey IngredientsSalt = (LocalizationKey) "IngredientsSalt";
        public static readonly LocalizationKey IngredientsSesameSeeds = (LocalizationKey) "IngredientsSesameSeeds";
        public static readonly LocalizationKey IngredientsSourCream = (LocalizationKey) "IngredientsSourCream";
        public static readonly LocalizationKey IngredientsSoyaSauce = (LocalizationKey) "IngredientsSoyaSauce";
        public static readonly LocalizationKey IngredientsSparklingWater = (LocalizationKey) "IngredientsSparklingWater";
        public static readonly LocalizationKey IngredientsStarAnice = (LocalizationKey) "IngredientsStarAnice";
        public static readonly LocalizationKey IngredientsStrawberries = (LocalizationKey) "IngredientsStrawberries";
        public static readonly LocalizationKey IngredientsSugar = (LocalizationKey) "IngredientsSugar";
        public static readonly LocalizationKey IngredientsSugarConfectioner = (LocalizationKey) "IngredientsSugarConfectioner";
        public static readonly LocalizationKey IngredientsSushiRice = (LocalizationKey) "IngredientsSushiRice";
        public static readonly LocalizationKey IngredientsSweetRice = (LocalizationKey) "IngredientsSweetRice";
        public static readonly LocalizationKey IngredientsTabasco = (LocalizationKey) "IngredientsTabasco";
        public static readonly LocalizationKey IngredientsTamarind = (LocalizationKey) "IngredientsTamarind";
        public static readonly LocalizationKey IngredientsThyme = (LocalizationKey) "IngredientsThyme";
        public static readonly LocalizationKey IngredientsTomato = (LocalizationKey) "IngredientsTomato";
        public static readonly LocalizationKey IngredientsTomatoMush = (LocalizationKey) "IngredientsTomatoMush";
        public static readonly LocalizationKey IngredientsTurmeric = (LocalizationKey) "IngredientsTurmeric";
        public static readonly LocalizationKey IngredientsVanillaExtract = (LocalizationKey) "IngredientsVanillaExtract";
        public static readonly LocalizationKey IngredientsVegetableOil = (LocalizationKey) "IngredientsVegetableOil";
        /// <summary>
        /// IngredientsVinegarWhite and IngredientsWhiteVinegar, a few lines below, are two
        /// different keys with two strings. Each needs its own table entry if it is used.
        /// </summary>
        public static readonly LocalizationKey IngredientsVinegarWhite = (LocalizationKey) "IngredientsVinegarWhite";
        public static readonly LocalizationKey IngredientsWalnuts = (LocalizationKey) "IngredientsWalnuts";
        public static readonly LocalizationKey IngredientsWasabi = (LocalizationKey) "IngredientsWasabi";
        public static readonly LocalizationKey IngredientsWater = (LocalizationKey) "IngredientsWater";
        public static readonly LocalizationKey IngredientsWhippingCream = (LocalizationKey) "IngredientsWhippingCream";
        public static readonly LocalizationKey IngredientsWhitePepper = (LocalizationKey) "IngredientsWhitePepper";
        public static readonly LocalizationKey IngredientsWhiteVinegar = (LocalizationKey) "IngredientsWhiteVinegar";
        public static readonly LocalizationKey IngredientsWhiteWine = (LocalizationKey) "IngredientsWhiteWine";
        public static readonly LocalizationKey IngredientsWhiteWineVinegar = (LocalizationKey) "IngredientsWhiteWineVinegar";
        public static readonly LocalizationKey IngredientsWorcestershireSauce = (LocalizationKey) "IngredientsWorcestershireSauce";
        public static readonly LocalizationKey IngredientsYeast = (LocalizationKey) "IngredientsYeast";
        public static readonly LocalizationKey IngredientsYoghurt = (LocalizationKey) "IngredientsYoghurt";
        public static readonly LocalizationKey IngredientsZucchini = (LocalizationKey) "IngredientsZucchini";
        /// <summary>
        /// The string contains a space and is all capitals, unlike every key before it. The field
        /// name RECIPESTEPS drops the space, so field and string differ here.
        /// </summary>
        public static readonly LocalizationKey RECIPESTEPS = (LocalizationKey) "RECIPE STEPS";
        /// <summary>
        /// Recipe step keys, grouped by recipe. In this first group the finished dish comes first
        /// and earlier preparation follows: PizzaBaked, PizzaCombined, the sliced toppings, the
        /// dough rolled, kneaded and stirred, and last the stirred sauce. Later groups mostly
        /// follow the same finished-state-first layout.
        /// </summary>
        public static readonly LocalizationKey PizzaBaked = (LocalizationKey) "PizzaBaked";
        public static readonly LocalizationKey PizzaCombined = (LocalizationKey) "PizzaCombined";
        public static readonly LocalizationKey CherryTomatoesSliced = (LocalizationKey) "CherryTomatoesSliced";
        public static readonly LocalizationKey MozarellaSliced = (LocalizationKey) "MozarellaSliced";
        public static readonly LocalizationKey PizzaDoughRolled = (LocalizationKey) "PizzaDoughRolled";
        public static readonly LocalizationKey PizzaDoughKneaded = (LocalizationKey) "PizzaDoughKneaded";
        public static readonly LocalizationKey PizzaDoughStirred = (LocalizationKey) "PizzaDoughStirred";
        public static readonly LocalizationKey TomatoSauceStirred = (LocalizationKey) "TomatoSauceStirred";
        /// <summary>
        /// Pesto pasta steps: the combined dish, the sauce, and the roasted pine nuts it uses.
        /// </summary>
        public static readonly LocalizationKey PestoPastaCombined = (LocalizationKey) "PestoPastaCombined";
        public static readonly LocalizationKey PestoSauce = (LocalizationKey) "PestoSauce";
        public static readonly LocalizationKey PineNutsRoasted = (LocalizationKey) "PineNutsRoasted";
        /// <summary>
        /// Puttanesca steps. SauteedPuttanescaMixture starts with the verb, unlike most step
        /// strings, which put the verb last.
        /// </summary>
        public static readonly LocalizationKey PastaPuttanescaCombined = (LocalizationKey) "PastaPuttanescaCombined";
        public static readonly LocalizationKey PuttanescaSauceBoiled = (LocalizationKey) "PuttanescaSauceBoiled";
        public static readonly LocalizationKey SauteedPuttanescaMixture = (LocalizationKey) "SauteedPuttanescaMixture";
        public static readonly LocalizationKey AnchoviesChopped = (LocalizationKey) "AnchoviesChopped";
        /// <summary>
        /// Porchetta steps, from baked back through refrigerated, wrapped, seasoned, processed rub
        /// and marinated.
        /// </summary>
        public static readonly LocalizationKey PorchettaBaked = (LocalizationKey) "PorchettaBaked";
        public static readonly LocalizationKey PorchettaRefrigerated = (LocalizationKey) "PorchettaRefrigerated";
        public static readonly LocalizationKey PorchettaWrapped = (LocalizationKey) "PorchettaWrapped";
        public static readonly LocalizationKey PorkBellySeasoned = (LocalizationKey) "PorkBellySeasoned";
        public static readonly LocalizationKey PorchettaRubProcessed = (LocalizationKey) "PorchettaRubProcessed";
        public static readonly LocalizationKey PorchettaMarinated = (LocalizationKey) "PorchettaMarinated";
        /// <summary>
        /// Caponata steps, including a sofrito and chopped celery. ChoppedCelery also puts the verb
        /// first, while other chopped strings such as GarlicChopped put it last.
        /// </summary>
        public static readonly LocalizationKey SicilianCaponataBoiled = (LocalizationKey) "SicilianCaponataBoiled";
        public static readonly LocalizationKey SicilianCaponataCombined = (LocalizationKey) "SicilianCaponataCombined";
        public static readonly LocalizationKey EggplantChunksRoasted = (LocalizationKey) "EggplantChunksRoasted";
        public static readonly LocalizationKey SofritoFried = (LocalizationKey) "SofritoFried";
        public static readonly LocalizationKey EggplantSliced = (LocalizationKey) "EggplantSliced";
        public static readonly LocalizationKey ChoppedCelery = (LocalizationKey) "ChoppedCelery";
        /// <summary>
        /// Apple pie steps, from baked and uncooked pie back to sliced apple.
        /// </summary>
        public static readonly LocalizationKey ApplePieBaked = (LocalizationKey) "ApplePieBaked";
        public static readonly LocalizationKey ApplePieUncooked = (LocalizationKey) "ApplePieUncooked";
        public static readonly LocalizationKey PastrySliced = (LocalizationKey) "PastrySliced";
        public static readonly LocalizationKey AppleFilling = (LocalizationKey) "AppleFilling";
        public static readonly LocalizationKey PastryRolled = (LocalizationKey) "PastryRolled";
        public static readonly LocalizationKey PastryRefrigerated = (LocalizationKey) "PastryRefrigerated";
        public static readonly LocalizationKey AppleSliced = (LocalizationKey) "AppleSliced";
        /// <summary>
        /// Tropical coconut cake steps. WhippedCream, MangoPeeled and BananaPeeled carry no recipe
        /// name, so their strings alone do not tie them to this cake.
        /// </summary>
        public static readonly LocalizationKey TropicalCoconutCakeCombined = (LocalizationKey) "TropicalCoconutCakeCombined";
        public static readonly LocalizationKey WhippedCream = (LocalizationKey) "WhippedCream";
        public static readonly LocalizationKey TropicalCoconutCakeBaked = (LocalizationKey) "TropicalCoconutCakeBaked";
        public static readonly LocalizationKey TropicalCoconutCakeDough = (LocalizationKey) "TropicalCoconutCakeDough";
        public static readonly LocalizationKey TropicalFruitMash = (LocalizationKey) "TropicalFruitMash";
        public static readonly LocalizationKey MangoPeeled = (LocalizationKey) "MangoPeeled";
        public static readonly LocalizationKey BananaPeeled = (LocalizationKey) "BananaPeeled";
        /// <summary>
        /// Carrot cake steps, ending with the grated carrot and a dry ingredient mix.
        /// </summary>
        public static readonly LocalizationKey CarrotCakeCombined = (LocalizationKey) "CarrotCakeCombined";
        public static readonly LocalizationKey CarrotCakeRested = (LocalizationKey) "CarrotCakeRested";
        public static readonly LocalizationKey CarrotCakeFrosting = (LocalizationKey) "CarrotCakeFrosting";
        public static readonly LocalizationKey CarrotCakeBaked = (LocalizationKey) "CarrotCakeBaked";
        public static readonly LocalizationKey CarrotCakeBatter = (LocalizationKey) "CarrotCakeBatter";
        public static readonly LocalizationKey CarrotGrated = (LocalizationKey) "CarrotGrated";
        public static readonly LocalizationKey DryIngredientsMix = (LocalizationKey) "DryIngredientsMix";
        /// <summary>
        /// Chocolate raspberry cake steps. CacoaMixture is spelled with the letters shown, which
        /// differ from the Cacao in IngredientsCacaoPowder, so the two cannot be matched by a
        /// shared substring.
        /// </summary>
        public static readonly LocalizationKey ChocolateRaspberryCakeCombined = (LocalizationKey) "ChocolateRaspberryCakeCombined";
        public static readonly LocalizationKey ChocolateGanache = (LocalizationKey) "ChocolateGanache";
        public static readonly LocalizationKey ChocolateRaspberryCakeBaked = (LocalizationKey) "ChocolateRaspberryCakeBaked";
        public static readonly LocalizationKey ChocolateBatter = (LocalizationKey) "ChocolateBatter";
        public static readonly LocalizationKey ChocolateMelted = (LocalizationKey) "ChocolateMelted";
        public static readonly LocalizationKey CacoaMixture = (LocalizationKey) "CacoaMixture";
        /// <summary>
        /// Strawberry tart steps. The dough keys that follow carry no recipe name, although they
        /// are declared in this group.
        /// </summary>
        public static readonly LocalizationKey StrawberryTartRefrigerated = (LocalizationKey) "StrawberryTartRefrigerated";
        public static readonly LocalizationKey StrawberryTartCombined = (LocalizationKey) "StrawberryTartCombined";
        public static readonly LocalizationKey StrawberryTartFilling = (LocalizationKey) "StrawberryTartFilling";
        public static readonly LocalizationKey DoughBaked = (LocalizationKey) "DoughBaked";
        public static readonly LocalizationKey DoughRolledRefrigerated = (LocalizationKey) "DoughRolledRefrigerated";
        public static readonly LocalizationKey DoughRolled = (LocalizationKey) "DoughRolled";
        /// <summary>
        /// Pancake steps. Wet and dry stirred ingredients are separate keys that both feed
        /// PancakeBatter, and BlueberryPancakeBatter is a separate key.
        /// </summary>
        public static readonly LocalizationKey BlueberryPancakeFried = (LocalizationKey) "BlueberryPancakeFried";
        public static readonly LocalizationKey BlueberryPancakeBatter = (LocalizationKey) "BlueberryPancakeBatter";
        public static readonly LocalizationKey PancakeBatter = (LocalizationKey) "PancakeBatter";
        public static readonly LocalizationKey PancakeWetIngredientsStirred = (LocalizationKey) "PancakeWetIngredientsStirred";
        public static readonly LocalizationKey PancakeDryIngredientsStirred = (LocalizationKey) "PancakeDryIngredientsStirred";
        /// <summary>
        /// Hamburger steps. Burger and BurgerPatty are separate keys, and Burger is one of the few
        /// step strings with no verb at all.
        /// </summary>
        public static readonly LocalizationKey ClassicHamburgerCombined = (LocalizationKey) "ClassicHamburgerCombined";
        public static readonly LocalizationKey RedOnionSliced = (LocalizationKey) "RedOnionSliced";
        public static readonly LocalizationKey TomatoesSliced = (LocalizationKey) "TomatoesSliced";
        public static readonly LocalizationKey FrenchFrySauce = (LocalizationKey) "FrenchFrySauce";
        public static readonly LocalizationKey Burger = (LocalizationKey) "Burger";
        public static readonly LocalizationKey BurgerPatty = (LocalizationKey) "BurgerPatty";
        public static readonly LocalizationKey OnionSlicedFried = (LocalizationKey) "OnionSlicedFried";
        /// <summary>
        /// Pulled pork steps, ending with the brine solution.
        /// </summary>
        public static readonly LocalizationKey PulledPorkBaked = (LocalizationKey) "PulledPorkBaked";
        public static readonly LocalizationKey PorkSeasoned = (LocalizationKey) "PorkSeasoned";
        public static readonly LocalizationKey PorkStrained = (LocalizationKey) "PorkStrained";
        public static readonly LocalizationKey PorkRefrigerated = (LocalizationKey) "PorkRefrigerated";
        public static readonly LocalizationKey PorkMarinated = (LocalizationKey) "PorkMarinated";
        public static readonly LocalizationKey BrineSolution = (LocalizationKey) "BrineSolution";
        /// <summary>
        /// Buffalo wing steps. BuffaloWingsNoDip is a key of its own for the wings before the dip
        /// is added.
        /// </summary>
        public static readonly LocalizationKey BuffaloWingsCombined = (LocalizationKey) "BuffaloWingsCombined";
        public static readonly LocalizationKey GorgonzolaDip = (LocalizationKey) "GorgonzolaDip";
        public static readonly LocalizationKey BuffaloWingsNoDip = (LocalizationKey) "BuffaloWingsNoDip";
        public static readonly LocalizationKey HotSauce = (LocalizationKey) "HotSauce";
        public static readonly LocalizationKey ChickenWingsFried = (LocalizationKey) "ChickenWingsFried";
        /// <summary>
        /// Caesar salad steps, from the combined salad back to bread cubes and anchovy paste.
        /// </summary>
        public static readonly LocalizationKey CaesarSaladCombined = (LocalizationKey) "CaesarSaladCombined";
        public static readonly LocalizationKey Croutons = (LocalizationKey) "Croutons";
        public static readonly LocalizationKey CaesarDressing = (LocalizationKey) "CaesarDressing";
        public static readonly LocalizationKey BreadCubes = (LocalizationKey) "BreadCubes";
        public static readonly LocalizationKey AnchoviesPaste = (LocalizationKey) "AnchoviesPaste";
        /// <summary>
        /// Drink steps. FruitCocktailBlended and the later FruitCocktail are different keys.
        /// </summary>
        public static readonly LocalizationKey StrawberryCoconutCocktailCombined = (LocalizationKey) "StrawberryCoconutCocktailCombined";
        public static readonly LocalizationKey FruitCocktailBlended = (LocalizationKey) "FruitCocktailBlended";
        public static readonly LocalizationKey GreenSmoothieCombined = (LocalizationKey) "GreenSmoothieCombined";
        public static readonly LocalizationKey GreenSmoothieUnchilled = (LocalizationKey) "GreenSmoothieUnchilled";
        /// <summary>
        /// Samosa steps. One more samosa key, SamosasFillingRefrigerated, is declared apart from
        /// this group, after the pho steps.
        /// </summary>
        public static readonly LocalizationKey SamosasBaked = (LocalizationKey) "SamosasBaked";
        public static readonly LocalizationKey SamosasFolded = (LocalizationKey) "SamosasFolded";
        public static readonly LocalizationKey SamosasFilled = (LocalizationKey) "SamosasFilled";
        public static readonly LocalizationKey SamosaFilling = (LocalizationKey) "SamosaFilling";
        public static readonly LocalizationKey SamosaDoughRolled = (LocalizationKey) "SamosaDoughRolled";
        public static readonly LocalizationKey PotatoBoiled = (LocalizationKey) "PotatoBoiled";
        public static readonly LocalizationKey SamosaDoughKneaded = (LocalizationKey) "SamosaDoughKneaded";
        public static readonly LocalizationKey SamosaDoughMixed = (LocalizationKey) "SamosaDoughMixed";
        public static readonly LocalizationKey SamosaDoughRested = (LocalizationKey) "SamosaDoughRested";
        /// <summary>
        /// Mango lassi steps, listed garnished, refrigerated, blended, then the dairy mixture.
        /// </summary>
        public static readonly LocalizationKey VanillaMangoLassiGarnished = (LocalizationKey) "VanillaMangoLassiGarnished";
        public static readonly LocalizationKey VanillaMangoLassiRefrigerated = (LocalizationKey) "VanillaMangoLassiRefrigerated";
        public static readonly LocalizationKey VanillaMangoLassiBlended = (LocalizationKey) "VanillaMangoLassiBlended";
        public static readonly LocalizationKey DairyMixture = (LocalizationKey) "DairyMixture";
        /// <summary>
        /// Chocolate smoothie steps. FruitCocktail at the end of this run carries no smoothie name.
        /// </summary>
        public static readonly LocalizationKey ChocolateSmoothieGarnished = (LocalizationKey) "ChocolateSmoothieGarnished";
        public static readonly LocalizationKey ChocolateGrated = (LocalizationKey) "ChocolateGrated";
        public static readonly LocalizationKey ChocolateSmoothieRefrigerated = (LocalizationKey) "ChocolateSmoothieRefrigerated";
        public static readonly LocalizationKey ChocolateSmoothieBlended = (LocalizationKey) "ChocolateSmoothieBlended";
        public static readonly LocalizationKey FruitCocktail = (LocalizationKey) "FruitCocktail";
        /// <summary>
        /// Dhal steps. Garnished and ungarnished are separate keys, a pattern repeated for rogan
        /// josh, onion soup and pho.
        /// </summary>
        public static readonly LocalizationKey DhalGarnished = (LocalizationKey) "DhalGarnished";
        public static readonly LocalizationKey DhalUngarnished = (LocalizationKey) "DhalUngarnished";
        public static readonly LocalizationKey DhalSpiceMixtureFried = (LocalizationKey) "DhalSpiceMixtureFried";
        public static readonly LocalizationKey LentilsBoiled = (LocalizationKey) "LentilsBoiled";
        public static readonly LocalizationKey GingerGrated = (LocalizationKey) "GingerGrated";
        /// <summary>
        /// Rogan josh steps. LambSlicesSpicedFried and LambSlicesFried are separate keys, and
        /// GingerGarlicPaste and LambSliced follow.
        /// </summary>
        public static readonly LocalizationKey RoganJoshGarnished = (LocalizationKey) "RoganJoshGarnished";
        public static readonly LocalizationKey RoganJoshUngarnished = (LocalizationKey) "RoganJoshUngarnished";
        public static readonly LocalizationKey LambSlicesSpicedFried = (LocalizationKey) "LambSlicesSpicedFried";
        public static readonly LocalizationKey LambSlicesFried = (LocalizationKey) "LambSlicesFried";
        public static readonly LocalizationKey GingerGarlicPaste = (LocalizationKey) "GingerGarlicPaste";
        public static readonly LocalizationKey LambSliced = (LocalizationKey) "LambSliced";
        /// <summary>
        /// GreenSmoothieBlended sits here, apart from GreenSmoothieCombined and
        /// GreenSmoothieUnchilled above. Position in the class does not group keys, so scattered
        /// steps of one recipe are normal here.
        /// </summary>
        public static readonly LocalizationKey GreenSmoothieBlended = (LocalizationKey) "GreenSmoothieBlended";
        public static readonly LocalizationKey CucumberSliced = (LocalizationKey) "CucumberSliced";
        /// <summary>
        /// Pina colada steps. VirginPinaColadaGarnished keeps the word Virgin, while the
        /// refrigerated and blended keys do not.
        /// </summary>
        public static readonly LocalizationKey VirginPinaColadaGarnished = (LocalizationKey) "VirginPinaColadaGarnished";
        public static readonly LocalizationKey PinaColadaRefrigerated = (LocalizationKey) "PinaColadaRefrigerated";
        public static readonly LocalizationKey PinaColadaBlended = (LocalizationKey) "PinaColadaBlended";
        /// <summary>
        /// Butter chicken steps, ending with the spicy yoghurt marinade.
        /// </summary>
        public static readonly LocalizationKey ButterChickenBoiled = (LocalizationKey) "ButterChickenBoiled";
        public static readonly LocalizationKey ChickenThighsFried = (LocalizationKey) "ChickenThighsFried";
        public static readonly LocalizationKey ChickenThighsRefrigerated = (LocalizationKey) "ChickenThighsRefrigerated";
        public static readonly LocalizationKey ChickenThighsMarinated = (LocalizationKey) "ChickenThighsMarinated";
        public static readonly LocalizationKey SpicyYoghurtMarinade = (LocalizationKey) "SpicyYoghurtMarinade";
        /// <summary>
        /// Madras curry steps. They share lamb marinating keys with nothing else here, despite the
        /// lamb keys of rogan josh above.
        /// </summary>
        public static readonly LocalizationKey MadrasCurryBoiled = (LocalizationKey) "MadrasCurryBoiled";
        public static readonly LocalizationKey LambMarinatedRefrigerated = (LocalizationKey) "LambMarinatedRefrigerated";
        public static readonly LocalizationKey MadrasCurrySpiceMixtureFried = (LocalizationKey) "MadrasCurrySpiceMixtureFried";
        public static readonly LocalizationKey LambMarinated = (LocalizationKey) "LambMarinated";
        /// <summary>
        /// Vegetarian sushi steps, from sliced roll back to boiled asparagus and sliced avocado.
        /// </summary>
        public static readonly LocalizationKey SushiVegetarianSliced = (LocalizationKey) "SushiVegetarianSliced";
        public static readonly LocalizationKey SushiWrappedVegetarian = (LocalizationKey) "SushiWrappedVegetarian";
        public static readonly LocalizationKey SushiFillingVegetarian = (LocalizationKey) "SushiFillingVegetarian";
        public static readonly LocalizationKey AsparagusChopped = (LocalizationKey) "AsparagusChopped";
        public static readonly LocalizationKey LemonSprinkledAvocadoCombined = (LocalizationKey) "LemonSprinkledAvocadoCombined";
        public static readonly LocalizationKey SushiRiceStirred = (LocalizationKey) "SushiRiceStirred";
        public static readonly LocalizationKey AsparagusStrained = (LocalizationKey) "AsparagusStrained";
        public static readonly LocalizationKey AsparagusBoiled = (LocalizationKey) "AsparagusBoiled";
        public static readonly LocalizationKey AvocadoSliced = (LocalizationKey) "AvocadoSliced";
        /// <summary>
        /// Shrimp sushi steps, mirroring the vegetarian ones with Shrimp in place of Vegetarian.
        /// </summary>
        public static readonly LocalizationKey SushiShrimpSliced = (LocalizationKey) "SushiShrimpSliced";
        public static readonly LocalizationKey SushiWrappedShrimp = (LocalizationKey) "SushiWrappedShrimp";
        public static readonly LocalizationKey SushiFillingShrimp = (LocalizationKey) "SushiFillingShrimp";
        public static readonly LocalizationKey ShrimpBoiled = (LocalizationKey) "ShrimpBoiled";
        /// <summary>
        /// Okonomiyaki steps, ending with the sliced cabbage.
        /// </summary>
        public static readonly LocalizationKey OkonomiyakiCombined = (LocalizationKey) "OkonomiyakiCombined";
        public static readonly LocalizationKey OkonomiyakiFried = (LocalizationKey) "OkonomiyakiFried";
        public static readonly LocalizationKey CabbageMixture = (LocalizationKey) "CabbageMixture";
        public static readonly LocalizationKey CabbageSliced = (LocalizationKey) "CabbageSliced";
        /// <summary>
        /// Yakitori steps. YakitoriFried comes after ChickenSliced rather than at the top of the
        /// group.
        /// </summary>
        public static readonly LocalizationKey YakitoriDipped = (LocalizationKey) "YakitoriDipped";
        public static readonly LocalizationKey YakitoriSkewed = (LocalizationKey) "YakitoriSkewed";
        public static readonly LocalizationKey YakitoriSauce = (LocalizationKey) "YakitoriSauce";
        public static readonly LocalizationKey ChickenSliced = (LocalizationKey) "ChickenSliced";
        public static readonly LocalizationKey YakitoriFried = (LocalizationKey) "YakitoriFried";
        /// <summary>
        /// Ebi mayo steps, down to the peeled prawn.
        /// </summary>
        public static readonly LocalizationKey EbiMayoCombined = (LocalizationKey) "EbiMayoCombined";
        public static readonly LocalizationKey EbiMayoSauce = (LocalizationKey) "EbiMayoSauce";
        public static readonly LocalizationKey PrawnFried = (LocalizationKey) "PrawnFried";
        public static readonly LocalizationKey PrawnRefrigerated = (LocalizationKey) "PrawnRefrigerated";
        public static readonly LocalizationKey PrawnMarinated = (LocalizationKey) "PrawnMarinated";
        public static readonly LocalizationKey PrawnPeeled = (LocalizationKey) "PrawnPeeled";
        /// <summary>
        /// Gratin steps. PotatoSlice is singular and has no d, unlike the other Sliced step
        /// strings.
        /// </summary>
        public static readonly LocalizationKey GratinDauphinoisBaked = (LocalizationKey) "GratinDauphinoisBaked";
        public static readonly LocalizationKey GratinDauphinoisCombined = (LocalizationKey) "GratinDauphinoisCombined";
        public static readonly LocalizationKey CheddarGrated = (LocalizationKey) "CheddarGrated";
        public static readonly LocalizationKey GarlicButter = (LocalizationKey) "GarlicButter";
        public static readonly LocalizationKey PotatoSlice = (LocalizationKey) "PotatoSlice";
        /// <summary>
        /// Lamb gigot steps: baked, combined and buttered.
        /// </summary>
        public static readonly LocalizationKey CryingLambGigotBaked = (LocalizationKey) "CryingLambGigotBaked";
        public static readonly LocalizationKey CryingLambGigotCombined = (LocalizationKey) "CryingLambGigotCombined";
        public static readonly LocalizationKey CryingLambGigotButtered = (LocalizationKey) "CryingLambGigotButtered";
        /// <summary>
        /// Quiche steps. The pastry has its own baked, rolled, refrigerated and stirred keys,
        /// separate from the generic Dough keys.
        /// </summary>
        public static readonly LocalizationKey QuicheLorraineBaked = (LocalizationKey) "QuicheLorraineBaked";
        public static readonly LocalizationKey QuicheLorraineCombined = (LocalizationKey) "QuicheLorraineCombined";
        public static readonly LocalizationKey QuicheLorraineFilling = (LocalizationKey) "QuicheLorraineFilling";
        public static readonly LocalizationKey QuicheLorrainePastryBaked = (LocalizationKey) "QuicheLorrainePastryBaked";
        public static readonly LocalizationKey BaconChoppedFried = (LocalizationKey) "BaconChoppedFried";
        public static readonly LocalizationKey BaconChopped = (LocalizationKey) "BaconChopped";
        public static readonly LocalizationKey QuicheLorrainePastryRolled = (LocalizationKey) "QuicheLorrainePastryRolled";
        public static readonly LocalizationKey QuicheLorrainePastryRefrigerated = (LocalizationKey) "QuicheLorrainePastryRefrigerated";
        public static readonly LocalizationKey QuicheLorrainePastryStirred = (LocalizationKey) "QuicheLorrainePastryStirred";
        /// <summary>
        /// Ratatouille steps and the sliced vegetables it uses.
        /// </summary>
        public static readonly LocalizationKey RatatouilleBaked = (LocalizationKey) "RatatouilleBaked";
        public static readonly LocalizationKey RatatouilleCombined = (LocalizationKey) "RatatouilleCombined";
        public static readonly LocalizationKey OnionSliced = (LocalizationKey) "OnionSliced";
        public static readonly LocalizationKey BellPepperSliced = (LocalizationKey) "BellPepperSliced";
        public static readonly LocalizationKey ZucchiniSliced = (LocalizationKey) "ZucchiniSliced";
        public static readonly LocalizationKey TomatoesRoasted = (LocalizationKey) "TomatoesRoasted";
        /// <summary>
        /// Boeuf bourguignon steps. Its finished state is Simmering rather than the Combined or
        /// Baked seen elsewhere.
        /// </summary>
        public static readonly LocalizationKey BoeufBourguignonSimmering = (LocalizationKey) "BoeufBourguignonSimmering";
        public static readonly LocalizationKey MeatAndVegetablesBoiled = (LocalizationKey) "MeatAndVegetablesBoiled";
        public static readonly LocalizationKey VegetablesFried = (LocalizationKey) "VegetablesFried";
        public static readonly LocalizationKey MeatAndVegetablesBaked = (LocalizationKey) "MeatAndVegetablesBaked";
        public static readonly LocalizationKey MeatAndVegetablesFried = (LocalizationKey) "MeatAndVegetablesFried";
        public static readonly LocalizationKey ChuckSteakSliced = (LocalizationKey) "ChuckSteakSliced";
        public static readonly LocalizationKey CarrotChopped = (LocalizationKey) "CarrotChopped";
        public static readonly LocalizationKey MushroomChopped = (LocalizationKey) "MushroomChopped";
        /// <summary>
        /// Zabaglione steps, ending with sliced strawberries.
        /// </summary>
        public static readonly LocalizationKey ZabaglioneRefrigerated = (LocalizationKey) "ZabaglioneRefrigerated";
        public static readonly LocalizationKey ZabaglioneCombined = (LocalizationKey) "ZabaglioneCombined";
        public static readonly LocalizationKey EggMixtureWhipped = (LocalizationKey) "EggMixtureWhipped";
        public static readonly LocalizationKey StrawberrySliced = (LocalizationKey) "StrawberrySliced";
        /// <summary>
        /// Sorbet steps, including lime zest and mint water.
        /// </summary>
        public static readonly LocalizationKey LimeAndMintSorbetRefrigerated = (LocalizationKey) "LimeAndMintSorbetRefrigerated";
        public static readonly LocalizationKey LimeAndMintWaterStirred = (LocalizationKey) "LimeAndMintWaterStirred";
        public static readonly LocalizationKey LimeZest = (LocalizationKey) "LimeZest";
        public static readonly LocalizationKey MintWater = (LocalizationKey) "MintWater";
        /// <summary>
        /// Creme brulee steps, with the mixed cream.
        /// </summary>
        public static readonly LocalizationKey CremeBruleeBaked = (LocalizationKey) "CremeBruleeBaked";
        public static readonly LocalizationKey CremeBruleeRefrigerated = (LocalizationKey) "CremeBruleeRefrigerated";
        public static readonly LocalizationKey MixedCream = (LocalizationKey) "MixedCream";
        /// <summary>
        /// Pavlova steps, with the meringue and a sweet egg mixture.
        /// </summary>
        public static readonly LocalizationKey PavlovaCombined = (LocalizationKey) "PavlovaCombined";
        public static readonly LocalizationKey MeringueRefrigerated = (LocalizationKey) "MeringueRefrigerated";
        public static readonly LocalizationKey MeringueBaked = (LocalizationKey) "MeringueBaked";
        public static readonly LocalizationKey SweetEggMixture = (LocalizationKey) "SweetEggMixture";
        /// <summary>
        /// Muffin steps. The frosting is Vanilla and the baked muffins are Chocolate, each under
        /// its own key.
        /// </summary>
        public static readonly LocalizationKey VanillaChocolateMuffinsCombined = (LocalizationKey) "VanillaChocolateMuffinsCombined";
        public static readonly LocalizationKey VanillaFrostingStirred = (LocalizationKey) "VanillaFrostingStirred";
        public static readonly LocalizationKey ChocolateMuffinsBaked = (LocalizationKey) "ChocolateMuffinsBaked";
        public static readonly LocalizationKey MuffinBatter = (LocalizationKey) "MuffinBatter";
        /// <summary>
        /// Lentil and tomato soup steps. TomatoSoupStirred and TomatoSoupChunky are separate keys.
        /// </summary>
        public static readonly LocalizationKey LentilAndTomatoSoupCombined = (LocalizationKey) "LentilAndTomatoSoupCombined";
        public static readonly LocalizationKey LentilAndTomatoSoupBoiled = (LocalizationKey) "LentilAndTomatoSoupBoiled";
        public static readonly LocalizationKey TomatoSoupStirred = (LocalizationKey) "TomatoSoupStirred";
        public static readonly LocalizationKey TomatoSoupChunky = (LocalizationKey) "TomatoSoupChunky";
        public static readonly LocalizationKey TomatoSoupVegetablesFried = (LocalizationKey) "TomatoSoupVegetablesFried";
        public static readonly LocalizationKey LeekChopped = (LocalizationKey) "LeekChopped";
        /// <summary>
        /// Onion soup steps. BreadRoastedBig is its own key, separate from BreadCubes and Croutons.
        /// </summary>
        public static readonly LocalizationKey OnionSoupCombined = (LocalizationKey) "OnionSoupCombined";
        public static readonly LocalizationKey BreadRoastedBig = (LocalizationKey) "BreadRoastedBig";
        public static readonly LocalizationKey OnionSoupUngarnished = (LocalizationKey) "OnionSoupUngarnished";
        public static readonly LocalizationKey OnionCaramelizedFried = (LocalizationKey) "OnionCaramelizedFried";
        /// <summary>
        /// Sushi rice steps, declared here rather than with either sushi group.
        /// </summary>
        public static readonly LocalizationKey VinegarMixture = (LocalizationKey) "VinegarMixture";
        public static readonly LocalizationKey SushiRiceRested = (LocalizationKey) "SushiRiceRested";
        public static readonly LocalizationKey SushiRiceStrained = (LocalizationKey) "SushiRiceStrained";
        public static readonly LocalizationKey RiceBoiled = (LocalizationKey) "RiceBoiled";
        /// <summary>
        /// Gazpacho steps, down to the peeled tomato. GazpachoOil also has a late
        /// ProductsInstructions key.
        /// </summary>
        public static readonly LocalizationKey GazpachoCombined = (LocalizationKey) "GazpachoCombined";
        public static readonly LocalizationKey BellPepperChopped = (LocalizationKey) "BellPepperChopped";
        public static readonly LocalizationKey TomatoChopped = (LocalizationKey) "TomatoChopped";
        public static readonly LocalizationKey CucumberChopped = (LocalizationKey) "CucumberChopped";
        public static readonly LocalizationKey GazpachoOil = (LocalizationKey) "GazpachoOil";
        public static readonly LocalizationKey TomatoPuree = (LocalizationKey) "TomatoPuree";
        public static readonly LocalizationKey RedOnionChopped = (LocalizationKey) "RedOnionChopped";
        public static readonly LocalizationKey TomatoPeeled = (LocalizationKey) "TomatoPeeled";
        /// <summary>
        /// Creamy white vegetable soup steps, with a soup base and fried soup vegetables.
        /// </summary>
        public static readonly LocalizationKey CreamyWhiteVegetablesSoupCombined = (LocalizationKey) "CreamyWhiteVegetablesSoupCombined";
        public static readonly LocalizationKey CreamyWhiteVegetablesSoupBlended = (LocalizationKey) "CreamyWhiteVegetablesSoupBlended";
        public static readonly LocalizationKey SoupBase = (LocalizationKey) "SoupBase";
        public static readonly LocalizationKey SoupVegetablesFried = (LocalizationKey) "SoupVegetablesFried";
        public static readonly LocalizationKey PotatoChopped = (LocalizationKey) "PotatoChopped";
        /// <summary>
        /// Pho steps, down to boiled rice noodles.
        /// </summary>
        public static readonly LocalizationKey PhoCombined = (LocalizationKey) "PhoCombined";
        public static readonly LocalizationKey PhoUngarnished = (LocalizationKey) "PhoUngarnished";
        public static readonly LocalizationKey PhoStock = (LocalizationKey) "PhoStock";
        public static readonly LocalizationKey RiceNoodlesStrained = (LocalizationKey) "RiceNoodlesStrained";
        public static readonly LocalizationKey OnionFried = (LocalizationKey) "OnionFried";
        public static readonly LocalizationKey RiceNoodlesBoiled = (LocalizationKey) "RiceNoodlesBoiled";
        /// <summary>
        /// Declared apart from the other samosa steps. Order in this class has no effect on lookup,
        /// so position is no guide to which recipe uses a key.
        /// </summary>
        public static readonly LocalizationKey SamosasFillingRefrigerated = (LocalizationKey) "SamosasFillingRefrigerated";
        /// <summary>
        /// Another string with spaces and parentheses. The field name runs its words together and
        /// drops the spaces and punctuation. The string reads as a heading for the steps below, all
        /// of which carry no recipe name.
        /// </summary>
        public static readonly LocalizationKey Sharedrecipestepsusedby2ormorerecipes = (LocalizationKey) "Shared recipe steps (used by 2 or more recipes)";
        public static readonly LocalizationKey ParmasanGrated = (LocalizationKey) "ParmasanGrated";
        public static readonly LocalizationKey StrainedPasta = (LocalizationKey) "StrainedPasta";
        public static readonly LocalizationKey BoiledPasta = (LocalizationKey) "BoiledPasta";
        public static readonly LocalizationKey Pasta = (LocalizationKey) "Pasta";
        public static readonly LocalizationKey PastaDoughRolled = (LocalizationKey) "PastaDoughRolled";
        public static readonly LocalizationKey PastaDoughKneaded = (LocalizationKey) "PastaDoughKneaded";
        public static readonly LocalizationKey PastaDoughMixed = (LocalizationKey) "PastaDoughMixed";
        public static readonly LocalizationKey GarlicChopped = (LocalizationKey) "GarlicChopped";
        public static readonly LocalizationKey OnionChopped = (LocalizationKey) "OnionChopped";
        public static readonly LocalizationKey DryRub = (LocalizationKey) "DryRub";
        public static readonly LocalizationKey Dough = (LocalizationKey) "Dough";
        public static readonly LocalizationKey WhiskedEggs = (LocalizationKey) "WhiskedEggs";
        public static readonly LocalizationKey MeltedButter = (LocalizationKey) "MeltedButter";
        public static readonly LocalizationKey WalnutsChopped = (LocalizationKey) "WalnutsChopped";
        /// <summary>
        /// A step key for the ingredient sorting step. Its string names the step kind rather than a
        /// product.
        /// </summary>
        public static readonly LocalizationKey IngredientSortingStep = (LocalizationKey) "IngredientSortingStep";
        public static readonly LocalizationKey IceCubeRefrigerated = (LocalizationKey) "IceCubeRefrigerated";
        public static readonly LocalizationKey ChiliPepperChopped = (LocalizationKey) "ChiliPepperChopped";
        public static readonly LocalizationKey CorianderChopped = (LocalizationKey) "CorianderChopped";
        public static readonly LocalizationKey GingerChopped = (LocalizationKey) "GingerChopped";
        public static readonly LocalizationKey MangoSliced = (LocalizationKey) "MangoSliced";
        public static readonly LocalizationKey BananaSliced = (LocalizationKey) "BananaSliced";
        /// <summary>
        /// A heading-like string with spaces, before the combine keys below.
        /// </summary>
        public static readonly LocalizationKey Stepsthatarecombinedusethisdescription = (LocalizationKey) "Steps that are combined use this description";
        /// <summary>
        /// Slicing, chopping and peeling each have exactly three combine keys, suffixed 2, 3 and X.
        /// No suffix 4 or higher is declared, so a count above three can only use an X key.
        /// </summary>
        public static readonly LocalizationKey SlicingCombine2 = (LocalizationKey) "SlicingCombine2";
        public static readonly LocalizationKey SlicingCombine3 = (LocalizationKey) "SlicingCombine3";
        public static readonly LocalizationKey SlicingCombineX = (LocalizationKey) "SlicingCombineX";
        public static readonly LocalizationKey ChoppingCombine2 = (LocalizationKey) "ChoppingCombine2";
        public static readonly LocalizationKey ChoppingCombine3 = (LocalizationKey) "ChoppingCombine3";
        public static readonly LocalizationKey ChoppingCombineX = (LocalizationKey) "ChoppingCombineX";
        public static readonly LocalizationKey PeelingCombine2 = (LocalizationKey) "PeelingCombine2";
        public static readonly LocalizationKey PeelingCombine3 = (LocalizationKey) "PeelingCombine3";
        public static readonly LocalizationKey PeelingCombineX = (LocalizationKey) "PeelingCombineX";
        /// <summary>
        /// Heading-like capitalized string with a space, before the product instruction keys.
        /// </summary>
        public static readonly LocalizationKey PRODUCTSINSTRUCTIONS = (LocalizationKey) "PRODUCTS INSTRUCTIONS";
        /// <summary>
        /// ProductsInstructions plus a product name. Most suffixes match a step key declared above,
        /// as with Croutons. Some do not: ProductsInstructionsRoastedPinenuts pairs in meaning with
        /// PineNutsRoasted, and PastryStrips and AlmondChopped have no step key with that suffix in
        /// this class.
        /// </summary>
        public static readonly LocalizationKey ProductsInstructionsCroutons = (LocalizationKey) "ProductsInstructionsCroutons";
        public static readonly LocalizationKey ProductsInstructionsEggplantChunksRoasted = (LocalizationKey) "ProductsInstructionsEggplantChunksRoasted";
        public static readonly LocalizationKey ProductsInstructionsRoastedPinenuts = (LocalizationKey) "ProductsInstructionsRoastedPinenuts";
        public static readonly LocalizationKey ProductsInstructionsBoiledPasta = (LocalizationKey) "ProductsInstructionsBoiledPasta";
        public static readonly LocalizationKey ProductsInstructionsBurger = (LocalizationKey) "ProductsInstructionsBurger";
        public static readonly LocalizationKey ProductsInstructionsChickenWingsFried = (LocalizationKey) "ProductsInstructionsChickenWingsFried";
        public static readonly LocalizationKey ProductsInstructionsChocolateGanache = (LocalizationKey) "ProductsInstructionsChocolateGanache";
        public static readonly LocalizationKey ProductsInstructionsChocolateMelted = (LocalizationKey) "ProductsInstructionsChocolateMelted";
        public static readonly LocalizationKey ProductsInstructionsDhalSpiceMixtureFried = (LocalizationKey) "ProductsInstructionsDhalSpiceMixtureFried";
        public static readonly LocalizationKey ProductsInstructionsHotSauce = (LocalizationKey) "ProductsInstructionsHotSauce";
        public static readonly LocalizationKey ProductsInstructionsLambSlicesFried = (LocalizationKey) "ProductsInstructionsLambSlicesFried";
        public static readonly LocalizationKey ProductsInstructionsLambSlicesSpicedFried = (LocalizationKey) "ProductsInstructionsLambSlicesSpicedFried";
        public static readonly LocalizationKey ProductsInstructionsLambLeg = (LocalizationKey) "ProductsInstructionsLambLeg";
        public static readonly LocalizationKey ProductsInstructionsLentilsBoiled = (LocalizationKey) "ProductsInstructionsLentilsBoiled";
        public static readonly LocalizationKey ProductsInstructionsMeltedButter = (LocalizationKey) "ProductsInstructionsMeltedButter";
        public static readonly LocalizationKey ProductsInstructionsOnionFried = (LocalizationKey) "ProductsInstructionsOnionFried";
        public static readonly LocalizationKey ProductsInstructionsPotatoBoiled = (LocalizationKey) "ProductsInstructionsPotatoBoiled";
        public static readonly LocalizationKey ProductsInstructionsSauteedPuttanescaMixture = (LocalizationKey) "ProductsInstructionsSauteedPuttanescaMixture";
        public static readonly LocalizationKey ProductsInstructionsPuttanescaSauceBoiled = (LocalizationKey) "ProductsInstructionsPuttanescaSauceBoiled";
        public static readonly LocalizationKey ProductsInstructionsSamosaFilling = (LocalizationKey) "ProductsInstructionsSamosaFilling";
        public static readonly LocalizationKey ProductsInstructionsSofritoFried = (LocalizationKey) "ProductsInstructionsSofritoFried";
        /// <summary>
        /// Chopped-product instructions. They share suffixes with the chopped step keys above,
        /// except AlmondChopped.
        /// </summary>
        public static readonly LocalizationKey ProductsInstructionsAlmondChopped = (LocalizationKey) "ProductsInstructionsAlmondChopped";
        public static readonly LocalizationKey ProductsInstructionsAnchoviesChopped = (LocalizationKey) "ProductsInstructionsAnchoviesChopped";
        public static readonly LocalizationKey ProductsInstructionsBreadCubes = (LocalizationKey) "ProductsInstructionsBreadCubes";
        public static readonly LocalizationKey ProductsInstructionsChoppedCelery = (LocalizationKey) "ProductsInstructionsChoppedCelery";
        public static readonly LocalizationKey ProductsInstructionsChiliPepperChopped = (LocalizationKey) "ProductsInstructionsChiliPepperChopped";
        public static readonly LocalizationKey ProductsInstructionsCorianderChopped = (LocalizationKey) "ProductsInstructionsCorianderChopped";
        public static readonly LocalizationKey ProductsInstructionsGarlicChopped = (LocalizationKey) "ProductsInstructionsGarlicChopped";
        public static readonly LocalizationKey ProductsInstructionsGingerChopped = (LocalizationKey) "ProductsInstructionsGingerChopped";
        public static readonly LocalizationKey ProductsInstructionsOnionChopped = (LocalizationKey) "ProductsInstructionsOnionChopped";
        public static readonly LocalizationKey ProductsInstructionsPastryStrips = (LocalizationKey) "ProductsInstructionsPastryStrips";
        public static readonly LocalizationKey ProductsInstructionsWalnutsChopped = (LocalizationKey) "ProductsInstructionsWalnutsChopped";
        /// <summary>
        /// Instructions for a batter, a dry rub and seasoned pork belly.
        /// </summary>
        public static readonly LocalizationKey ProductsInstructionsBlueberryPancakeBatter = (LocalizationKey) "ProductsInstructionsBlueberryPancakeBatter";
        public static readonly LocalizationKey ProductsInstructionsDryRub = (LocalizationKey) "ProductsInstructionsDryRub";
        public static readonly LocalizationKey ProductsInstructionsPorkBellySeasoned = (LocalizationKey) "ProductsInstructionsPorkBellySeasoned";
        /// <summary>
        /// Grated-product instructions. ParmasanGrated matches the step key letter for letter.
        /// </summary>
        public static readonly LocalizationKey ProductsInstructionsCarrotGrated = (LocalizationKey) "ProductsInstructionsCarrotGrated";
        public static readonly LocalizationKey ProductsInstructionsChocolateGrated = (LocalizationKey) "ProductsInstructionsChocolateGrated";
        public static readonly LocalizationKey ProductsInstructionsGingerGrated = (LocalizationKey) "ProductsInstructionsGingerGrated";
        public static readonly LocalizationKey ProductsInstructionsParmasanGrated = (LocalizationKey) "ProductsInstructionsParmasanGrated";
        /// <summary>
        /// BananaMashed and MangoMashed have no step keys of those names. The step list has
        /// TropicalFruitMash, MangoPeeled and BananaPeeled instead.
        /// </summary>
        public static readonly LocalizationKey ProductsInstructionsBananaMashed = (LocalizationKey) "ProductsInstructionsBananaMashed";
        public static readonly LocalizationKey ProductsInstructionsMangoMashed = (LocalizationKey) "ProductsInstructionsMangoMashed";
        /// <summary>
        /// Kneaded and mixed dough instructions.
        /// </summary>
        public static readonly LocalizationKey ProductsInstructionsPastaDoughKneaded = (LocalizationKey) "ProductsInstructionsPastaDoughKneaded";
        public static readonly LocalizationKey ProductsInstructionsPizzaDoughKneaded = (LocalizationKey) "ProductsInstructionsPizzaDoughKneaded";
        public static readonly LocalizationKey ProductsInstructionsSamosaDoughKneaded = (LocalizationKey) "ProductsInstructionsSamosaDoughKneaded";
        public static readonly LocalizationKey ProductsInstructionsSamosaDoughMixed = (LocalizationKey) "ProductsInstructionsSamosaDoughMixed";
        /// <summary>
        /// Instructions for mixtures, batters, fillings and doughs, matching step keys of the same
        /// suffix.
        /// </summary>
        public static readonly LocalizationKey ProductsInstructionsAppleFilling = (LocalizationKey) "ProductsInstructionsAppleFilling";
        public static readonly LocalizationKey ProductsInstructionsBrineSolution = (LocalizationKey) "ProductsInstructionsBrineSolution";
        public static readonly LocalizationKey ProductsInstructionsBurgerPatty = (LocalizationKey) "ProductsInstructionsBurgerPatty";
        public static readonly LocalizationKey ProductsInstructionsCacoaMixture = (LocalizationKey) "ProductsInstructionsCacoaMixture";
        public static readonly LocalizationKey ProductsInstructionsCaesarDressing = (LocalizationKey) "ProductsInstructionsCaesarDressing";
        public static readonly LocalizationKey ProductsInstructionsCarrotCakeBatter = (LocalizationKey) "ProductsInstructionsCarrotCakeBatter";
        public static readonly LocalizationKey ProductsInstructionsCarrotCakeFrosting = (LocalizationKey) "ProductsInstructionsCarrotCakeFrosting";
        public static readonly LocalizationKey ProductsInstructionsChocolateBatter = (LocalizationKey) "ProductsInstructionsChocolateBatter";
        public static readonly LocalizationKey ProductsInstructionsDairyMixture = (LocalizationKey) "ProductsInstructionsDairyMixture";
        public static readonly LocalizationKey ProductsInstructionsDough = (LocalizationKey) "ProductsInstructionsDough";
        public static readonly LocalizationKey ProductsInstructionsDryIngredientsMix = (LocalizationKey) "ProductsInstructionsDryIngredientsMix";
        public static readonly LocalizationKey ProductsInstructionsFrenchFrySauce = (LocalizationKey) "ProductsInstructionsFrenchFrySauce";
        public static readonly LocalizationKey ProductsInstructionsPancakeBatter = (LocalizationKey) "ProductsInstructionsPancakeBatter";
        public static readonly LocalizationKey ProductsInstructionsPancakeDryIngredientsStirred = (LocalizationKey) "ProductsInstructionsPancakeDryIngredientsStirred";
        public static readonly LocalizationKey ProductsInstructionsPancakeWetIngredientsStirred = (LocalizationKey) "ProductsInstructionsPancakeWetIngredientsStirred";
        public static readonly LocalizationKey ProductsInstructionsPastaDoughMixed = (LocalizationKey) "ProductsInstructionsPastaDoughMixed";
        public static readonly LocalizationKey ProductsInstructionsPastry = (LocalizationKey) "ProductsInstructionsPastry";
        public static readonly LocalizationKey ProductsInstructionsPizzaDoughStirred = (LocalizationKey) "ProductsInstructionsPizzaDoughStirred";
        public static readonly LocalizationKey ProductsInstructionsStrawberryTartFilling = (LocalizationKey) "ProductsInstructionsStrawberryTartFilling";
        public static readonly LocalizationKey ProductsInstructionsTropicalCoconutCakeDough = (LocalizationKey) "ProductsInstructionsTropicalCoconutCakeDough";
        public static readonly LocalizationKey ProductsInstructionsTropicalFruitMash = (LocalizationKey) "ProductsInstructionsTropicalFruitMash";
        public static readonly LocalizationKey ProductsInstructionsWhippedCream = (LocalizationKey) "ProductsInstructionsWhippedCream";
        public static readonly LocalizationKey ProductsInstructionsWhiskedEggs = (LocalizationKey) "ProductsInstructionsWhiskedEggs";
        public static readonly LocalizationKey ProductsInstructionsPasta = (LocalizationKey) "ProductsInstructionsPasta";
        /// <summary>
        /// Instructions for peeled mango and for pastes, sauces and the processed rub.
        /// </summary>
        public static readonly LocalizationKey ProductsInstructionsMangoPeeled = (LocalizationKey) "ProductsInstructionsMangoPeeled";
        public static readonly LocalizationKey ProductsInstructionsAnchoviesPaste = (LocalizationKey) "ProductsInstructionsAnchoviesPaste";
        public static readonly LocalizationKey ProductsInstructionsGingerGarlicPaste = (LocalizationKey) "ProductsInstructionsGingerGarlicPaste";
        public static readonly LocalizationKey ProductsInstructionsPestoSauce = (LocalizationKey) "ProductsInstructionsPestoSauce";
        public static readonly LocalizationKey ProductsInstructionsPorchettaRubProcessed = (LocalizationKey) "ProductsInstructionsPorchettaRubProcessed";
        /// <summary>
        /// Refrigerated-product instructions.
        /// </summary>
        public static readonly LocalizationKey ProductsInstructionsDoughRolledRefrigerated = (LocalizationKey) "ProductsInstructionsDoughRolledRefrigerated";
        public static readonly LocalizationKey ProductsInstructionsIceCubeRefrigerated = (LocalizationKey) "ProductsInstructionsIceCubeRefrigerated";
        public static readonly LocalizationKey ProductsInstructionsPastryRefrigerated = (LocalizationKey) "ProductsInstructionsPastryRefrigerated";
        /// <summary>
        /// Rolled-product instructions, one per dough or pastry kind.
        /// </summary>
        public static readonly LocalizationKey ProductsInstructionsDoughRolled = (LocalizationKey) "ProductsInstructionsDoughRolled";
        public static readonly LocalizationKey ProductsInstructionsPastaDoughRolled = (LocalizationKey) "ProductsInstructionsPastaDoughRolled";
        public static readonly LocalizationKey ProductsInstructionsPastryRolled = (LocalizationKey) "ProductsInstructionsPastryRolled";
        public static readonly LocalizationKey ProductsInstructionsPizzaDoughRolled = (LocalizationKey) "ProductsInstructionsPizzaDoughRolled";
        public static readonly LocalizationKey ProductsInstructionsSamosaDoughRolled = (LocalizationKey) "ProductsInstructionsSamosaDoughRolled";
        /// <summary>
        /// Sliced-product instructions. TomatoesSliced and CherryTomatoesSliced are separate keys.
        /// </summary>
        public static readonly LocalizationKey ProductsInstructionsAppleSliced = (LocalizationKey) "ProductsInstructionsAppleSliced";
        public static readonly LocalizationKey ProductsInstructionsCherryTomatoesSliced = (LocalizationKey) "ProductsInstructionsCherryTomatoesSliced";
        public static readonly LocalizationKey ProductsInstructionsEggplantSliced = (LocalizationKey) "ProductsInstructionsEggplantSliced";
        public static readonly LocalizationKey ProductsInstructionsLambSliced = (LocalizationKey) "ProductsInstructionsLambSliced";
        public static readonly LocalizationKey ProductsInstructionsMozarellaSliced = (LocalizationKey) "ProductsInstructionsMozarellaSliced";
        public static readonly LocalizationKey ProductsInstructionsRedOnionSliced = (LocalizationKey) "ProductsInstructionsRedOnionSliced";
        public static readonly LocalizationKey ProductsInstructionsTomatoesSliced = (LocalizationKey) "ProductsInstructionsTomatoesSliced";
        /// <summary>
        /// Instruction for strained pasta, apart from the boiled pasta one above.
        /// </summary>
        public static readonly LocalizationKey ProductsInstructionsStrainedPasta = (LocalizationKey) "ProductsInstructionsStrainedPasta";
        /// <summary>
        /// Sushi product instructions: asparagus, avocado, rice and shrimp.
        /// </summary>
        public static readonly LocalizationKey ProductsInstructionsAsparagusBoiled = (LocalizationKey) "ProductsInstructionsAsparagusBoiled";
        public static readonly LocalizationKey ProductsInstructionsAsparagusChopped = (LocalizationKey) "ProductsInstructionsAsparagusChopped";
        public static readonly LocalizationKey ProductsInstructionsAsparagusStrained = (LocalizationKey) "ProductsInstructionsAsparagusStrained";
        public static readonly LocalizationKey ProductsInstructionsLemonSprinkledAvocadoCombined = (LocalizationKey) "ProductsInstructionsLemonSprinkledAvocadoCombined";
        public static readonly LocalizationKey ProductsInstructionsRiceBoiled = (LocalizationKey) "ProductsInstructionsRiceBoiled";
        public static readonly LocalizationKey ProductsInstructionsShrimpBoiled = (LocalizationKey) "ProductsInstructionsShrimpBoiled";
        public static readonly LocalizationKey ProductsInstructionsSushiRiceStirred = (LocalizationKey) "ProductsInstructionsSushiRiceStirred";
        public static readonly LocalizationKey ProductsInstructionsSpicyYoghurtMarinade = (LocalizationKey) "ProductsInstructionsSpicyYoghurtMarinade";
        /// <summary>
        /// Raw-ingredient instructions. Most suffixes match an Ingredients key above, so
        /// IngredientsAlmond pairs with ProductsInstructionsAlmond. Not every pairing holds by
        /// swapping the prefix alone.
        /// </summary>
        public static readonly LocalizationKey ProductsInstructionsAlmond = (LocalizationKey) "ProductsInstructionsAlmond";
        public static readonly LocalizationKey ProductsInstructionsAnchovies = (LocalizationKey) "ProductsInstructionsAnchovies";
        public static readonly LocalizationKey ProductsInstructionsAonori = (LocalizationKey) "ProductsInstructionsAonori";
        public static readonly LocalizationKey ProductsInstructionsApple = (LocalizationKey) "ProductsInstructionsApple";
        public static readonly LocalizationKey ProductsInstructionsBakingPowder = (LocalizationKey) "ProductsInstructionsBakingPowder";
        public static readonly LocalizationKey ProductsInstructionsBakingSoda = (LocalizationKey) "ProductsInstructionsBakingSoda";
        public static readonly LocalizationKey ProductsInstructionsBanana = (LocalizationKey) "ProductsInstructionsBanana";
        public static readonly LocalizationKey ProductsInstructionsBasil = (LocalizationKey) "ProductsInstructionsBasil";
        public static readonly LocalizationKey ProductsInstructionsBayLeaves = (LocalizationKey) "ProductsInstructionsBayLeaves";
        public static readonly LocalizationKey ProductsInstructionsBeefStock = (LocalizationKey) "ProductsInstructionsBeefStock";
        public static readonly LocalizationKey ProductsInstructionsBlackOlives = (LocalizationKey) "ProductsInstructionsBlackOlives";
        public static readonly LocalizationKey ProductsInstructionsBlackPepper = (LocalizationKey) "ProductsInstructionsBlackPepper";
        public static readonly LocalizationKey ProductsInstructionsBlueberries = (LocalizationKey) "ProductsInstructionsBlueberries";
        public static readonly LocalizationKey ProductsInstructionsBrandy = (LocalizationKey) "ProductsInstructionsBrandy";
        public static readonly LocalizationKey ProductsInstructionsBread = (LocalizationKey) "ProductsInstructionsBread";
        /// <summary>
        /// The suffix is SugarBrown, while the ingredient key is IngredientsBrownSugar. It sits in
        /// the list where BrownSugar would sort, but the two keys cannot be paired by replacing the
        /// prefix.
        /// </summary>
        public static readonly LocalizationKey ProductsInstructionsSugarBrown = (LocalizationKey) "ProductsInstructionsSugarBrown";
        public static readonly LocalizationKey ProductsInstructionsBurgerBuns = (LocalizationKey) "ProductsInstructionsBurgerBuns";
        public static readonly LocalizationKey ProductsInstructionsButter = (LocalizationKey) "ProductsInstructionsButter";
        public static readonly LocalizationKey ProductsInstructionsCacaoPowder = (LocalizationKey) "ProductsInstructionsCacaoPowder";
        public static readonly LocalizationKey ProductsInstructionsCabbage = (LocalizationKey) "ProductsInstructionsCabbage";
        public static readonly LocalizationKey ProductsInstructionsCanOfCrushedPineapple = (LocalizationKey) "ProductsInstructionsCanOfCrushedPineapple";
        public static readonly LocalizationKey ProductsInstructionsCanOfDicedTomatoes = (LocalizationKey) "ProductsInstructionsCanOfDicedTomatoes";
        public static readonly LocalizationKey ProductsInstructionsCapers = (LocalizationKey) "ProductsInstructionsCapers";
        public static readonly LocalizationKey ProductsInstructionsCardamom = (LocalizationKey) "ProductsInstructionsCardamom";
        public static readonly LocalizationKey ProductsInstructionsCarrot = (LocalizationKey) "ProductsInstructionsCarrot";
        public static readonly LocalizationKey ProductsInstructionsCayennePepper = (LocalizationKey) "ProductsInstructionsCayennePepper";
        public static readonly LocalizationKey ProductsInstructionsCelery = (LocalizationKey) "ProductsInstructionsCelery";
        public static readonly LocalizationKey ProductsInstructionsCherryTomatoes = (LocalizationKey) "ProductsInstructionsCherryTomatoes";
        public static readonly LocalizationKey ProductsInstructionsChickenBroth = (LocalizationKey) "ProductsInstructionsChickenBroth";
        public static readonly LocalizationKey ProductsInstructionsChickenThigh = (LocalizationKey) "ProductsInstructionsChickenThigh";
        public static readonly LocalizationKey ProductsInstructionsChickenWing = (LocalizationKey) "ProductsInstructionsChickenWing";
        /// <summary>
        /// ChiliPepperFlakes comes before ChiliPepper here. In the Ingredients list the order is
        /// the reverse, so the two lists are not in lockstep.
        /// </summary>
        public static readonly LocalizationKey ProductsInstructionsChiliPepperFlakes = (LocalizationKey) "ProductsInstructionsChiliPepperFlakes";
        public static readonly LocalizationKey ProductsInstructionsChiliPepper = (LocalizationKey) "ProductsInstructionsChiliPepper";
        public static readonly LocalizationKey ProductsInstructionsChocolate = (LocalizationKey) "ProductsInstructionsChocolate";
        public static readonly LocalizationKey ProductsInstructionsChuckSteak = (LocalizationKey) "ProductsInstructionsChuckSteak";
        public static readonly LocalizationKey ProductsInstructionsCinnamon = (LocalizationKey) "ProductsInstructionsCinnamon";
        public static readonly LocalizationKey ProductsInstructionsCloves = (LocalizationKey) "ProductsInstructionsCloves";
        public static readonly LocalizationKey ProductsInstructionsCoconutMilk = (LocalizationKey) "ProductsInstructionsCoconutMilk";
        public static readonly LocalizationKey ProductsInstructionsCoconutWater = (LocalizationKey) "ProductsInstructionsCoconutWater";
        public static readonly LocalizationKey ProductsInstructionsCoriander = (LocalizationKey) "ProductsInstructionsCoriander";
        public static readonly LocalizationKey ProductsInstructionsCream = (LocalizationKey) "ProductsInstructionsCream";
        public static readonly LocalizationKey ProductsInstructionsCucumber = (LocalizationKey) "ProductsInstructionsCucumber";
        public static readonly LocalizationKey ProductsInstructionsCumin = (LocalizationKey) "ProductsInstructionsCumin";
        public static readonly LocalizationKey ProductsInstructionsCurryLeaf = (LocalizationKey) "ProductsInstructionsCurryLeaf";
        public static readonly LocalizationKey ProductsInstructionsCurryPowder = (LocalizationKey) "ProductsInstructionsCurryPowder";
        public static readonly LocalizationKey ProductsInstructionsDashiPowder = (LocalizationKey) "ProductsInstructionsDashiPowder";
        public static readonly LocalizationKey ProductsInstructionsDesiccatedCoconut = (LocalizationKey) "ProductsInstructionsDesiccatedCoconut";
        public static readonly LocalizationKey ProductsInstructionsEgg = (LocalizationKey) "ProductsInstructionsEgg";
        public static readonly LocalizationKey ProductsInstructionsEggplant = (LocalizationKey) "ProductsInstructionsEggplant";
        public static readonly LocalizationKey ProductsInstructionsFennel = (LocalizationKey) "ProductsInstructionsFennel";
        public static readonly LocalizationKey ProductsInstructionsFlour = (LocalizationKey) "ProductsInstructionsFlour";
        public static readonly LocalizationKey ProductsInstructionsGalangal = (LocalizationKey) "ProductsInstructionsGalangal";
        public static readonly LocalizationKey ProductsInstructionsGaramMasala = (LocalizationKey) "ProductsInstructionsGaramMasala";
        public static readonly LocalizationKey ProductsInstructionsGarlicClove = (LocalizationKey) "ProductsInstructionsGarlicClove";
        public static readonly LocalizationKey ProductsInstructionsGinger = (LocalizationKey) "ProductsInstructionsGinger";
        public static readonly LocalizationKey ProductsInstructionsGorgonzola = (LocalizationKey) "ProductsInstructionsGorgonzola";
        public static readonly LocalizationKey ProductsInstructionsGreenLentils = (LocalizationKey) "ProductsInstructionsGreenLentils";
        public static readonly LocalizationKey ProductsInstructionsGroundBeef = (LocalizationKey) "ProductsInstructionsGroundBeef";
        public static readonly LocalizationKey ProductsInstructionsGroundCoriander = (LocalizationKey) "ProductsInstructionsGroundCoriander";
        /// <summary>
        /// No Ingredients key in this class has the suffix GroundPepper. This instruction key has
        /// no ingredient partner by name.
        /// </summary>
        public static readonly LocalizationKey ProductsInstructionsGroundPepper = (LocalizationKey) "ProductsInstructionsGroundPepper";
        public static readonly LocalizationKey ProductsInstructionsKaffirLime = (LocalizationKey) "ProductsInstructionsKaffirLime";
        public static readonly LocalizationKey ProductsInstructionsKatsuobushi = (LocalizationKey) "ProductsInstructionsKatsuobushi";
        public static readonly LocalizationKey ProductsInstructionsKetchup = (LocalizationKey) "ProductsInstructionsKetchup";
        public static readonly LocalizationKey ProductsInstructionsLambShoulder = (LocalizationKey) "ProductsInstructionsLambShoulder";
        public static readonly LocalizationKey ProductsInstructionsLemonJuice = (LocalizationKey) "ProductsInstructionsLemonJuice";
        public static readonly LocalizationKey ProductsInstructionsLettuce = (LocalizationKey) "ProductsInstructionsLettuce";
        public static readonly LocalizationKey ProductsInstructionsLimeJuice = (LocalizationKey) "ProductsInstructionsLimeJuice";
        public static readonly LocalizationKey ProductsInstructionsMango = (LocalizationKey) "ProductsInstructionsMango";
        public static readonly LocalizationKey ProductsInstructionsMascarpone = (LocalizationKey) "ProductsInstructionsMascarpone";
        public static readonly LocalizationKey ProductsInstructionsMayonnaise = (LocalizationKey) "ProductsInstructionsMayonnaise";
        public static readonly LocalizationKey ProductsInstructionsMilk = (LocalizationKey) "ProductsInstructionsMilk";
        public static readonly LocalizationKey ProductsInstructionsMirin = (LocalizationKey) "ProductsInstructionsMirin";
        public static readonly LocalizationKey ProductsInstructionsMozzarella = (LocalizationKey) "ProductsInstructionsMozzarella";
        public static readonly LocalizationKey ProductsInstructionsMustard = (LocalizationKey) "ProductsInstructionsMustard";
        public static readonly LocalizationKey ProductsInstructionsMustardSeeds = (LocalizationKey) "ProductsInstructionsMustardSeeds";
        public static readonly LocalizationKey ProductsInstructionsNoriSheets = (LocalizationKey) "ProductsInstructionsNoriSheets";
        public static readonly LocalizationKey ProductsInstructionsNutmeg = (LocalizationKey) "ProductsInstructionsNutmeg";
        public static readonly LocalizationKey ProductsInstructionsOliveOil = (LocalizationKey) "ProductsInstructionsOliveOil";
        public static readonly LocalizationKey ProductsInstructionsOnion = (LocalizationKey) "ProductsInstructionsOnion";
        public static readonly LocalizationKey ProductsInstructionsOregano = (LocalizationKey) "ProductsInstructionsOregano";
        public static readonly LocalizationKey ProductsInstructionsOysterSauce = (LocalizationKey) "ProductsInstructionsOysterSauce";
        public static readonly LocalizationKey ProductsInstructionsPaprika = (LocalizationKey) "ProductsInstructionsPaprika";
        public static readonly LocalizationKey ProductsInstructionsParmesan = (LocalizationKey) "ProductsInstructionsParmesan";
        public static readonly LocalizationKey ProductsInstructionsParsley = (LocalizationKey) "ProductsInstructionsParsley";
        public static readonly LocalizationKey ProductsInstructionsPassata = (LocalizationKey) "ProductsInstructionsPassata";
        public static readonly LocalizationKey ProductsInstructionsPassionFruit = (LocalizationKey) "ProductsInstructionsPassionFruit";
        public static readonly LocalizationKey ProductsInstructionsPeanuts = (LocalizationKey) "ProductsInstructionsPeanuts";
        public static readonly LocalizationKey ProductsInstructionsPearlOnions = (LocalizationKey) "ProductsInstructionsPearlOnions";
        /// <summary>
        /// The word order is reversed compared with the step key TomatoPeeled declared above, so
        /// the two do not share a suffix.
        /// </summary>
        public static readonly LocalizationKey ProductsInstructionsPeeledTomato = (LocalizationKey) "ProductsInstructionsPeeledTomato";
        public static readonly LocalizationKey ProductsInstructionsPineNuts = (LocalizationKey) "ProductsInstructionsPineNuts";
        public static readonly LocalizationKey ProductsInstructionsPorkBelly = (LocalizationKey) "ProductsInstructionsPorkBelly";
        public static readonly LocalizationKey ProductsInstructionsPorkShoulder = (LocalizationKey) "ProductsInstructionsPorkShoulder";
        public static readonly LocalizationKey ProductsInstructionsPotato = (LocalizationKey) "ProductsInstructionsPotato";
        public static readonly LocalizationKey ProductsInstructionsPotatoStarch = (LocalizationKey) "ProductsInstructionsPotatoStarch";
        public static readonly LocalizationKey ProductsInstructionsPrawn = (LocalizationKey) "ProductsInstructionsPrawn";
        public static readonly LocalizationKey ProductsInstructionsRaspberries = (LocalizationKey) "ProductsInstructionsRaspberries";
        public static readonly LocalizationKey ProductsInstructionsRedLentils = (LocalizationKey) "ProductsInstructionsRedLentils";
        public static readonly LocalizationKey ProductsInstructionsRedOnion = (LocalizationKey) "ProductsInstructionsRedOnion";
        public static readonly LocalizationKey ProductsInstructionsRedWine = (LocalizationKey) "ProductsInstructionsRedWine";
        public static readonly LocalizationKey ProductsInstructionsRedWineVinegar = (LocalizationKey) "ProductsInstructionsRedWineVinegar";
        public static readonly LocalizationKey ProductsInstructionsRiceNoodles = (LocalizationKey) "ProductsInstructionsRiceNoodles";
        public static readonly LocalizationKey ProductsInstructionsRiceVinegar = (LocalizationKey) "ProductsInstructionsRiceVinegar";
        public static readonly LocalizationKey ProductsInstructionsRosemary = (LocalizationKey) "ProductsInstructionsRosemary";
        public static readonly LocalizationKey ProductsInstructionsSake = (LocalizationKey) "ProductsInstructionsSake";
        public static readonly LocalizationKey ProductsInstructionsSalt = (LocalizationKey) "ProductsInstructionsSalt";
        public static readonly LocalizationKey ProductsInstructionsSesameSeeds = (LocalizationKey) "ProductsInstructionsSesameSeeds";
        public static readonly LocalizationKey ProductsInstructionsSourCream = (LocalizationKey) "ProductsInstructionsSourCream";
        public static readonly LocalizationKey ProductsInstructionsSoyaSauce = (LocalizationKey) "ProductsInstructionsSoyaSauce";
        public static readonly LocalizationKey ProductsInstructionsSparklingWater = (LocalizationKey) "ProductsInstructionsSparklingWater";
        public static readonly LocalizationKey ProductsInstructionsStrawberries = (LocalizationKey) "ProductsInstructionsStrawberries";
        public static readonly LocalizationKey ProductsInstructionsSugar = (LocalizationKey) "ProductsInstructionsSugar";
        public static readonly LocalizationKey ProductsInstructionsSugarConfectioner = (LocalizationKey) "ProductsInstructionsSugarConfectioner";
        public static readonly LocalizationKey ProductsInstructionsSushiRice = (LocalizationKey) "ProductsInstructionsSushiRice";
        public static readonly LocalizationKey ProductsInstructionsSweetRice = (LocalizationKey) "ProductsInstructionsSweetRice";
        public static readonly LocalizationKey ProductsInstructionsTabasco = (LocalizationKey) "ProductsInstructionsTabasco";
        public static readonly LocalizationKey ProductsInstructionsTamarind = (LocalizationKey) "ProductsInstructionsTamarind";
        public static readonly LocalizationKey ProductsInstructionsTomato = (LocalizationKey) "ProductsInstructionsTomato";
        public static readonly LocalizationKey ProductsInstructionsTomatoMush = (LocalizationKey) "ProductsInstructionsTomatoMush";
        public static readonly LocalizationKey ProductsInstructionsTurmeric = (LocalizationKey) "ProductsInstructionsTurmeric";
        public static readonly LocalizationKey ProductsInstructionsVanillaExtract = (LocalizationKey) "ProductsInstructionsVanillaExtract";
        public static readonly LocalizationKey ProductsInstructionsVegetableOil = (LocalizationKey) "ProductsInstructionsVegetableOil";
        public static readonly LocalizationKey ProductsInstructionsWalnuts = (LocalizationKey) "ProductsInstructionsWalnuts";
        public static readonly LocalizationKey ProductsInstructionsWasabi = (LocalizationKey) "ProductsInstructionsWasabi";
        public static readonly LocalizationKey ProductsInstructionsWater = (LocalizationKey) "ProductsInstructionsWater";
        public static readonly LocalizationKey ProductsInstructionsWhippingCream = (LocalizationKey) "ProductsInstructionsWhippingCream";
        /// <summary>
        /// VinegarWhite sits in this run where WhiteVinegar would sort, and no
        /// ProductsInstructionsWhiteVinegar is declared, although IngredientsWhiteVinegar is.
        /// </summary>
        public static readonly LocalizationKey ProductsInstructionsVinegarWhite = (LocalizationKey) "ProductsInstructionsVinegarWhite";
        public static readonly LocalizationKey ProductsInstructionsWhiteWine = (LocalizationKey) "ProductsInstructionsWhiteWine";
        public static readonly LocalizationKey ProductsInstructionsWhiteWineVinegar = (LocalizationKey) "ProductsInstructionsWhiteWineVinegar";
        public static readonly LocalizationKey ProductsInstructionsWorcestershireSauce = (LocalizationKey) "ProductsInstructionsWorcestershireSauce";
        public static readonly LocalizationKey ProductsInstructionsYeast = (LocalizationKey) "ProductsInstructionsYeast";
        public static readonly LocalizationKey ProductsInstructionsYoghurt = (LocalizationKey) "ProductsInstructionsYoghurt";
        public static readonly LocalizationKey ProductsInstructionsZucchini = (LocalizationKey) "ProductsInstructionsZucchini";
        /// <summary>
        /// From here on, instruction keys are added after the sorted run above, not inside it.
        /// Order has no effect on lookup, but a reader scanning the sorted run will not find these
        /// keys there.
        /// </summary>
        public static readonly LocalizationKey ProductsInstructionsCheddar = (LocalizationKey) "ProductsInstructionsCheddar";
        /// <summary>
        /// Chopped-product instructions added after the main run. BaconChopped and the others match
        /// step keys above.
        /// </summary>
        public static readonly LocalizationKey ProductsInstructionsBaconChopped = (LocalizationKey) "ProductsInstructionsBaconChopped";
        public static readonly LocalizationKey ProductsInstructionsCarrotChopped = (LocalizationKey) "ProductsInstructionsCarrotChopped";
        public static readonly LocalizationKey ProductsInstructionsEggplantChopped = (LocalizationKey) "ProductsInstructionsEggplantChopped";
        public static readonly LocalizationKey ProductsInstructionsMushroomChopped = (LocalizationKey) "ProductsInstructionsMushroomChopped";
        public static readonly LocalizationKey ProductsInstructionsTomatoSauceStirred = (LocalizationKey) "ProductsInstructionsTomatoSauceStirred";
        public static readonly LocalizationKey ProductsInstructionsOnionSlicedFried = (LocalizationKey) "ProductsInstructionsOnionSlicedFried";
        /// <summary>
        /// Peeled-product instructions for banana and prawn.
        /// </summary>
        public static readonly LocalizationKey ProductsInstructionsBananaPeeled = (LocalizationKey) "ProductsInstructionsBananaPeeled";
        public static readonly LocalizationKey ProductsInstructionsPrawnPeeled = (LocalizationKey) "ProductsInstructionsPrawnPeeled";
        /// <summary>
        /// Sliced-product instructions added in a second batch, apart from the first sliced batch
        /// above.
        /// </summary>
        public static readonly LocalizationKey ProductsInstructionsAvocadoSliced = (LocalizationKey) "ProductsInstructionsAvocadoSliced";
        public static readonly LocalizationKey ProductsInstructionsBananaSliced = (LocalizationKey) "ProductsInstructionsBananaSliced";
        public static readonly LocalizationKey ProductsInstructionsBellPepperSliced = (LocalizationKey) "ProductsInstructionsBellPepperSliced";
        public static readonly LocalizationKey ProductsInstructionsChickenSliced = (LocalizationKey) "ProductsInstructionsChickenSliced";
        public static readonly LocalizationKey ProductsInstructionsChuckSteakSliced = (LocalizationKey) "ProductsInstructionsChuckSteakSliced";
        public static readonly LocalizationKey ProductsInstructionsCucumberSliced = (LocalizationKey) "ProductsInstructionsCucumberSliced";
        public static readonly LocalizationKey ProductsInstructionsMangoSliced = (LocalizationKey) "ProductsInstructionsMangoSliced";
        public static readonly LocalizationKey ProductsInstructionsOnionSliced = (LocalizationKey) "ProductsInstructionsOnionSliced";
        public static readonly LocalizationKey ProductsInstructionsStrawberrySliced = (LocalizationKey) "ProductsInstructionsStrawberrySliced";
        public static readonly LocalizationKey ProductsInstructionsZucchiniSliced = (LocalizationKey) "ProductsInstructionsZucchiniSliced";
        /// <summary>
        /// A batch of mixed product instructions in alphabetical order of suffix, from
        /// BaconChoppedFried to YakitoriSauce.
        /// </summary>
        public static readonly LocalizationKey ProductsInstructionsBaconChoppedFried = (LocalizationKey) "ProductsInstructionsBaconChoppedFried";
        public static readonly LocalizationKey ProductsInstructionsBreadRoastedBig = (LocalizationKey) "ProductsInstructionsBreadRoastedBig";
        public static readonly LocalizationKey ProductsInstructionsCabbageMixture = (LocalizationKey) "ProductsInstructionsCabbageMixture";
        public static readonly LocalizationKey ProductsInstructionsCheddarGrated = (LocalizationKey) "ProductsInstructionsCheddarGrated";
        public static readonly LocalizationKey ProductsInstructionsChickenThighsFried = (LocalizationKey) "ProductsInstructionsChickenThighsFried";
        public static readonly LocalizationKey ProductsInstructionsChickenThighsMarinated = (LocalizationKey) "ProductsInstructionsChickenThighsMarinated";
        public static readonly LocalizationKey ProductsInstructionsChickenThighsRefrigerated = (LocalizationKey) "ProductsInstructionsChickenThighsRefrigerated";
        public static readonly LocalizationKey ProductsInstructionsEbiMayoSauce = (LocalizationKey) "ProductsInstructionsEbiMayoSauce";
        public static readonly LocalizationKey ProductsInstructionsEggMixtureWhipped = (LocalizationKey) "ProductsInstructionsEggMixtureWhipped";
        public static readonly LocalizationKey ProductsInstructionsGarlicButter = (LocalizationKey) "ProductsInstructionsGarlicButter";
        public static readonly LocalizationKey ProductsInstructionsLambMarinated = (LocalizationKey) "ProductsInstructionsLambMarinated";
        public static readonly LocalizationKey ProductsInstructionsLambMarinatedRefrigerated = (LocalizationKey) "ProductsInstructionsLambMarinatedRefrigerated";
        public static readonly LocalizationKey ProductsInstructionsLeekChopped = (LocalizationKey) "ProductsInstructionsLeekChopped";
        public static readonly LocalizationKey ProductsInstructionsLimeAndMintWaterStirred = (LocalizationKey) "ProductsInstructionsLimeAndMintWaterStirred";
        public static readonly LocalizationKey ProductsInstructionsLimeZest = (LocalizationKey) "ProductsInstructionsLimeZest";
        public static readonly LocalizationKey ProductsInstructionsMadrasCurrySpiceMixtureFried = (LocalizationKey) "ProductsInstructionsMadrasCurrySpiceMixtureFried";
        public static readonly LocalizationKey ProductsInstructionsMeatAndVegetablesBaked = (LocalizationKey) "ProductsInstructionsMeatAndVegetablesBaked";
        public static readonly LocalizationKey ProductsInstructionsMeatAndVegetablesBoiled = (LocalizationKey) "ProductsInstructionsMeatAndVegetablesBoiled";
        public static readonly LocalizationKey ProductsInstructionsMeatAndVegetablesFried = (LocalizationKey) "ProductsInstructionsMeatAndVegetablesFried";
        public static readonly LocalizationKey ProductsInstructionsMintWater = (LocalizationKey) "ProductsInstructionsMintWater";
        public static readonly LocalizationKey ProductsInstructionsMixedCream = (LocalizationKey) "ProductsInstructionsMixedCream";
        public static readonly LocalizationKey ProductsInstructionsMuffinBatter = (LocalizationKey) "ProductsInstructionsMuffinBatter";
        public static readonly LocalizationKey ProductsInstructionsOnionCaramelizedFried = (LocalizationKey) "ProductsInstructionsOnionCaramelizedFried";
        public static readonly LocalizationKey ProductsInstructionsPrawnFried = (LocalizationKey) "ProductsInstructionsPrawnFried";
        public static readonly LocalizationKey ProductsInstructionsPrawnMarinated = (LocalizationKey) "ProductsInstructionsPrawnMarinated";
        public static readonly LocalizationKey ProductsInstructionsPrawnRefrigerated = (LocalizationKey) "ProductsInstructionsPrawnRefrigerated";
        public static readonly LocalizationKey ProductsInstructionsQuicheLorraineFilling = (LocalizationKey) "ProductsInstructionsQuicheLorraineFilling";
        public static readonly LocalizationKey ProductsInstructionsQuicheLorrainePastryStirred = (LocalizationKey) "ProductsInstructionsQuicheLorrainePastryStirred";
        public static readonly LocalizationKey ProductsInstructionsSweetEggMixture = (LocalizationKey) "ProductsInstructionsSweetEggMixture";
        public static readonly LocalizationKey ProductsInstructionsTomatoesRoasted = (LocalizationKey) "ProductsInstructionsTomatoesRoasted";
        public static readonly LocalizationKey ProductsInstructionsTomatoSoupVegetablesFried = (LocalizationKey) "ProductsInstructionsTomatoSoupVegetablesFried";
        public static readonly LocalizationKey ProductsInstructionsVanillaFrostingStirred = (LocalizationKey) "ProductsInstructionsVanillaFrostingStirred";
        public static readonly LocalizationKey ProductsInstructionsVegetablesFried = (LocalizationKey) "ProductsInstructionsVegetablesFried";
        public static readonly LocalizationKey ProductsInstructionsYakitoriSauce = (LocalizationKey) "ProductsInstructionsYakitoriSauce";
        /// <summary>
        /// Raw-ingredient instructions added after the others, for ingredients left out of the main
        /// run.
        /// </summary>
        public static readonly LocalizationKey ProductsInstructionsBellPepper = (LocalizationKey) "ProductsInstructionsBellPepper";
        public static readonly LocalizationKey ProductsInstructionsCauliflower = (LocalizationKey) "ProductsInstructionsCauliflower";
        public static readonly LocalizationKey ProductsInstructionsFishSauce = (LocalizationKey) "ProductsInstructionsFishSauce";
        public static readonly LocalizationKey ProductsInstructionsLeek = (LocalizationKey) "ProductsInstructionsLeek";
        public static readonly LocalizationKey ProductsInstructionsLime = (LocalizationKey) "ProductsInstructionsLime";
        public static readonly LocalizationKey ProductsInstructionsMarsala = (LocalizationKey) "ProductsInstructionsMarsala";
        public static readonly LocalizationKey ProductsInstructionsMint = (LocalizationKey) "ProductsInstructionsMint";
        public static readonly LocalizationKey ProductsInstructionsMushroom = (LocalizationKey) "ProductsInstructionsMushroom";
        public static readonly LocalizationKey ProductsInstructionsStarAnice = (LocalizationKey) "ProductsInstructionsStarAnice";
        public static readonly LocalizationKey ProductsInstructionsThyme = (LocalizationKey) "ProductsInstructionsThyme";
        public static readonly LocalizationKey ProductsInstructionsBeanSprouts = (LocalizationKey) "ProductsInstructionsBeanSprouts";
        /// <summary>
        /// Instruction for gazpacho oil, the last ProductsInstructions key in this class.
        /// </summary>
        public static readonly LocalizationKey ProductsInstructionsGazpachoOil = (LocalizationKey) "ProductsInstructionsGazpachoOil";
        /// <summary>
        /// Utensil name keys, each Utensils plus a PascalCase utensil name.
        /// </summary>
        public static readonly LocalizationKey UtensilsChefsKnife = (LocalizationKey) "UtensilsChefsKnife";
        public static readonly LocalizationKey UtensilsFryingPan = (LocalizationKey) "UtensilsFryingPan";
        public static readonly LocalizationKey UtensilsSaucePan = (LocalizationKey) "UtensilsSaucePan";
        public static readonly LocalizationKey UtensilsSoupPot = (LocalizationKey) "UtensilsSoupPot";
        public static readonly LocalizationKey UtensilsParingKnife = (LocalizationKey) "UtensilsParingKnife";
        public static readonly LocalizationKey UtensilsProcessor = (LocalizationKey) "UtensilsProcessor";
        public static readonly LocalizationKey UtensilsRollingPin = (LocalizationKey) "UtensilsRollingPin";
        public static readonly LocalizationKey UtensilsColander = (LocalizationKey) "UtensilsColander";
        public static readonly LocalizationKey UtensilsGrater = (LocalizationKey) "UtensilsGrater";
        public static readonly LocalizationKey UtensilsWhisk = (LocalizationKey) "UtensilsWhisk";
        public static readonly LocalizationKey UtensilsPastaMachine = (LocalizationKey) "UtensilsPastaMachine";
        public static readonly LocalizationKey UtensilsCuttingBoard = (LocalizationKey) "UtensilsCuttingBoard";
        public static readonly LocalizationKey UtensilsWhiskingBowl = (LocalizationKey) "UtensilsWhiskingBowl";
        public static readonly LocalizationKey UtensilsOvenDish = (LocalizationKey) "UtensilsOvenDish";
        public static readonly LocalizationKey UtensilsCakeSpring = (LocalizationKey) "UtensilsCakeSpring";
        public static readonly LocalizationKey UtensilsBlender = (LocalizationKey) "UtensilsBlender";
        public static readonly LocalizationKey UtensilsStandMixer = (LocalizationKey) "UtensilsStandMixer";
        /// <summary>
        /// MuffinTray has no Utensils prefix in its string, although it sits among the utensil
        /// keys.
        /// </summary>
        public static readonly LocalizationKey MuffinTray = (LocalizationKey) "MuffinTray";
        /// <summary>
        /// Buyable utensils follow BuyableUtensils, then a utensil name, then a tier number. The
        /// soup pot has tiers 1 to 3; whisk, grater and chef's knife have 1 and 2; rolling pin,
        /// pasta machine, frying pan, paring knife and colander have only 1.
        /// </summary>
        public static readonly LocalizationKey BuyableUtensilsSoupPot1 = (LocalizationKey) "BuyableUtensilsSoupPot1";
        public static readonly LocalizationKey BuyableUtensilsSoupPot2 = (LocalizationKey) "BuyableUtensilsSoupPot2";
        public static readonly LocalizationKey BuyableUtensilsSoupPot3 = (LocalizationKey) "BuyableUtensilsSoupPot3";
        public static readonly LocalizationKey BuyableUtensilsWhisk1 = (LocalizationKey) "BuyableUtensilsWhisk1";
        public static readonly LocalizationKey BuyableUtensilsWhisk2 = (LocalizationKey) "BuyableUtensilsWhisk2";
        public static readonly LocalizationKey BuyableUtensilsGrater1 = (LocalizationKey) "BuyableUtensilsGrater1";
        public static readonly LocalizationKey BuyableUtensilsGrater2 = (LocalizationKey) "BuyableUtensilsGrater2";
        public static readonly LocalizationKey BuyableUtensilsChefsKnife1 = (LocalizationKey) "BuyableUtensilsChefsKnife1";
        public static readonly LocalizationKey BuyableUtensilsChefsKnife2 = (LocalizationKey) "BuyableUtensilsChefsKnife2";
        public static readonly LocalizationKey BuyableUtensilsRollingPin1 = (LocalizationKey) "BuyableUtensilsRollingPin1";
        public static readonly LocalizationKey BuyableUtensilsPastaMachine1 = (LocalizationKey) "BuyableUtensilsPastaMachine1";
        public static readonly LocalizationKey BuyableUtensilsFryingPan1 = (LocalizationKey) "BuyableUtensilsFryingPan1";
        public static readonly LocalizationKey BuyableUtensilsParingKnife1 = (LocalizationKey) "BuyableUtensilsParingKnife1";
        public static readonly LocalizationKey BuyableUtensilsColander1 = (LocalizationKey) "BuyableUtensilsColander1";
        /// <summary>
        /// Shop pack keys: one starter pack and hard currency packs numbered 1 to 4.
        /// </summary>
        public static readonly LocalizationKey StarterPack = (LocalizationKey) "StarterPack";
        public static readonly LocalizationKey HardCurrencyPack1 = (LocalizationKey) "HardCurrencyPack1";
        public static readonly LocalizationKey HardCurrencyPack2 = (LocalizationKey) "HardCurrencyPack2";
        public static readonly LocalizationKey HardCurrencyPack3 = (LocalizationKey) "HardCurrencyPack3";
        public static readonly LocalizationKey HardCurrencyPack4 = (LocalizationKey) "HardCurrencyPack4";
        /// <summary>
        /// The remaining tablevisuals_ keys, with the lower-case prefix and no English text.
        /// Autumn, Modern and Christmas are declared near the top with text.
        /// </summary>
        public static readonly LocalizationKey TablevisualsAsian = (LocalizationKey) "tablevisuals_Asian";
        public static readonly LocalizationKey TablevisualsBasic = (LocalizationKey) "tablevisuals_Basic";
        public static readonly LocalizationKey TablevisualsBirthday = (LocalizationKey) "tablevisuals_Birthday";
        public static readonly LocalizationKey TablevisualsBohemian = (LocalizationKey) "tablevisuals_Bohemian";
        public static readonly LocalizationKey TablevisualsCarnaval = (LocalizationKey) "tablevisuals_Carnaval";
        public static readonly LocalizationKey TablevisualsDramatic = (LocalizationKey) "tablevisuals_Dramatic";
        public static readonly LocalizationKey TablevisualsFloral = (LocalizationKey) "tablevisuals_Floral";
        public static readonly LocalizationKey TablevisualsMexican = (LocalizationKey) "tablevisuals_Mexican";
        public static readonly LocalizationKey TablevisualsPastel = (LocalizationKey) "tablevisuals_Pastel";
        public static readonly LocalizationKey TablevisualsScandinavian = (LocalizationKey) "tablevisuals_Scandinavian";
        /// <summary>
        /// Color and style variants under the same tablevisuals_ prefix, declared as separate keys.
        /// </summary>
        public static readonly LocalizationKey TablevisualsBlue = (LocalizationKey) "tablevisuals_Blue";
        public static readonly LocalizationKey TablevisualsBrown = (LocalizationKey) "tablevisuals_Brown";
        public static readonly LocalizationKey TablevisualsElegance = (LocalizationKey) "tablevisuals_Elegance";
        public static readonly LocalizationKey TablevisualsGreen = (LocalizationKey) "tablevisuals_Green";
        public static readonly LocalizationKey TablevisualsMulticolor = (LocalizationKey) "tablevisuals_Multicolor";
        public static readonly LocalizationKey TablevisualsPink = (LocalizationKey) "tablevisuals_Pink";
        public static readonly LocalizationKey TablevisualsStools = (LocalizationKey) "tablevisuals_Stools";
        public static readonly LocalizationKey TablevisualsYellow = (LocalizationKey) "tablevisuals_Yellow";
        /// <summary>
        /// Notification texts, one key per kind of notification.
        /// </summary>
        public static readonly LocalizationKey NotificationNewDailyQuestAvailable = (LocalizationKey) "NotificationNewDailyQuestAvailable";
        public static readonly LocalizationKey NotificationCoinsReady = (LocalizationKey) "NotificationCoinsReady";
        public static readonly LocalizationKey NotificationSeason = (LocalizationKey) "NotificationSeason";
        public static readonly LocalizationKey NotificationAchievement = (LocalizationKey) "NotificationAchievement";
        public static readonly LocalizationKey NotificationStepFinished = (LocalizationKey) "NotificationStepFinished";
        /// <summary>
        /// Guest excitement keys numbered 1 to 5. Each level is its own field, so code that picks
        /// one by number has to map the number to a field itself.
        /// </summary>
        public static readonly LocalizationKey GuestExcitement1 = (LocalizationKey) "GuestExcitement1";
        public static readonly LocalizationKey GuestExcitement2 = (LocalizationKey) "GuestExcitement2";
        public static readonly LocalizationKey GuestExcitement3 = (LocalizationKey) "GuestExcitement3";
        public static readonly LocalizationKey GuestExcitement4 = (LocalizationKey) "GuestExcitement4";
        public static readonly LocalizationKey GuestExcitement5 = (LocalizationKey) "GuestExcitement5";
        /// <summary>
        /// One RealRecipeInstructions key per dish, in the same order as the Recipe keys above,
        /// minus RecipeTutorialRecipe.
        /// </summary>
        public static readonly LocalizationKey PizzaMargheritaRealRecipeInstructions = (LocalizationKey) "PizzaMargheritaRealRecipeInstructions";
        public static readonly LocalizationKey PestoPastaRealRecipeInstructions = (LocalizationKey) "PestoPastaRealRecipeInstructions";
        public static readonly LocalizationKey PastaPuttanescaRealRecipeInstructions = (LocalizationKey) "PastaPuttanescaRealRecipeInstructions";
        public static readonly LocalizationKey SicilianCaponataRealRecipeInstructions = (LocalizationKey) "SicilianCaponataRealRecipeInstructions";
        public static readonly LocalizationKey PorchettaRealRecipeInstructions = (LocalizationKey) "PorchettaRealRecipeInstructions";
        public static readonly LocalizationKey ApplePieRealRecipeInstructions = (LocalizationKey) "ApplePieRealRecipeInstructions";
        public static readonly LocalizationKey TropicalCoconutCakeRealRecipeInstructions = (LocalizationKey) "TropicalCoconutCakeRealRecipeInstructions";
        public static readonly LocalizationKey CarrotCakeRealRecipeInstructions = (LocalizationKey) "CarrotCakeRealRecipeInstructions";
        public static readonly LocalizationKey ChocolateRaspberryCakeRealRecipeInstructions = (LocalizationKey) "ChocolateRaspberryCakeRealRecipeInstructions";
        public static readonly LocalizationKey StrawberryTartRealRecipeInstructions = (LocalizationKey) "StrawberryTartRealRecipeInstructions";
        public static readonly LocalizationKey ClassicHamburgerRealRecipeInstructions = (LocalizationKey) "ClassicHamburgerRealRecipeInstructions";
        public static readonly LocalizationKey PulledPorkRealRecipeInstructions = (LocalizationKey) "PulledPorkRealRecipeInstructions";
        public static readonly LocalizationKey BlueberryPancakeRealRecipeInstructions = (LocalizationKey) "BlueberryPancakeRealRecipeInstructions";
        public static readonly LocalizationKey BuffaloWingsRealRecipeInstructions = (LocalizationKey) "BuffaloWingsRealRecipeInstructions";
        public static readonly LocalizationKey CaesarSaladRealRecipeInstructions = (LocalizationKey) "CaesarSaladRealRecipeInstructions";
        public static readonly LocalizationKey GratinDauphinoisRealRecipeInstructions = (LocalizationKey) "GratinDauphinoisRealRecipeInstructions";
        public static readonly LocalizationKey QuicheLorraineRealRecipeInstructions = (LocalizationKey) "QuicheLorraineRealRecipeInstructions";
        public static readonly LocalizationKey CryingLambGigotRealRecipeInstructions = (LocalizationKey) "CryingLambGigotRealRecipeInstructions";
        public static readonly LocalizationKey RatatouilleRealRecipeInstructions = (LocalizationKey) "RatatouilleRealRecipeInstructions";
        public static readonly LocalizationKey BoeufBourguignonRealRecipeInstructions = (LocalizationKey) "BoeufBourguignonRealRecipeInstructions";
        public static readonly LocalizationKey VirginPinaColadaRealRecipeInstructions = (LocalizationKey) "VirginPinaColadaRealRecipeInstructions";
        public static readonly LocalizationKey StrawberryCoconutCocktailRealRecipeInstructions = (LocalizationKey) "StrawberryCoconutCocktailRealRecipeInstructions";
        public static readonly LocalizationKey VanillaMangoLassiRealRecipeInstructions = (LocalizationKey) "VanillaMangoLassiRealRecipeInstructions";
        public static readonly LocalizationKey ChocolateSmoothieRealRecipeInstructions = (LocalizationKey) "ChocolateSmoothieRealRecipeInstructions";
        public static readonly LocalizationKey GreenSmoothieRealRecipeInstructions = (LocalizationKey) "GreenSmoothieRealRecipeInstructions";
        public static readonly LocalizationKey PhoRealRecipeInstructions = (LocalizationKey) "PhoRealRecipeInstructions";
        public static readonly LocalizationKey GazpachoRealRecipeInstructions = (LocalizationKey) "GazpachoRealRecipeInstructions";
        public static readonly LocalizationKey OnionSoupRealRecipeInstructions = (LocalizationKey) "OnionSoupRealRecipeInstructions";
        public static readonly LocalizationKey CreamyWhiteVegetablesSoupRealRecipeInstructions = (LocalizationKey) "CreamyWhiteVegetablesSoupRealRecipeInstructions";
        public static readonly LocalizationKey LentilAndTomatoSoupRealRecipeInstructions = (LocalizationKey) "LentilAndTomatoSoupRealRecipeInstructions";
        public static readonly LocalizationKey OkonomiyakiRealRecipeInstructions = (LocalizationKey) "OkonomiyakiRealRecipeInstructions";
        public static readonly LocalizationKey EbiMayoRealRecipeInstructions = (LocalizationKey) "EbiMayoRealRecipeInstructions";
        public static readonly LocalizationKey YakitoriRealRecipeInstructions = (LocalizationKey) "YakitoriRealRecipeInstructions";
        public static readonly LocalizationKey ShrimpSushiRealRecipeInstructions = (LocalizationKey) "ShrimpSushiRealRecipeInstructions";
        public static readonly LocalizationKey VegetarianSushiRealRecipeInstructions = (LocalizationKey) "VegetarianSushiRealRecipeInstructions";
        public static readonly LocalizationKey LimeAndMintSorbetRealRecipeInstructions = (LocalizationKey) "LimeAndMintSorbetRealRecipeInstructions";
        public static readonly LocalizationKey CremeBruleeRealRecipeInstructions = (LocalizationKey) "CremeBruleeRealRecipeInstructions";
        public static readonly LocalizationKey VanillaChocolateMuffinsRealRecipeInstructions = (LocalizationKey) "VanillaChocolateMuffinsRealRecipeInstructions";
        public static readonly LocalizationKey PavlovaRealRecipeInstructions = (LocalizationKey) "PavlovaRealRecipeInstructions";
        public static readonly LocalizationKey ZabaglioneRealRecipeInstructions = (LocalizationKey) "ZabaglioneRealRecipeInstructions";
        public static readonly LocalizationKey SamosasRealRecipeInstructions = (LocalizationKey) "SamosasRealRecipeInstructions";
        public static readonly LocalizationKey DhalRealRecipeInstructions = (LocalizationKey) "DhalRealRecipeInstructions";
        public static readonly LocalizationKey ButterChickenRealRecipeInstructions = (LocalizationKey) "ButterChickenRealRecipeInstructions";
        public static readonly LocalizationKey MadrasCurryRealRecipeInstructions = (LocalizationKey) "MadrasCurryRealRecipeInstructions";
        public static readonly LocalizationKey RoganJoshRealRecipeInstructions = (LocalizationKey) "RoganJoshRealRecipeInstructions";
        /// <summary>
        /// Unit labels for ingredient amounts, mixing metric units (G, Kg, Ml) with others (Tsp,
        /// Tbsp, Cup, Oz, Pound).
        /// </summary>
        public static readonly LocalizationKey QuantityG = (LocalizationKey) "QuantityG";
        public static readonly LocalizationKey QuantityTsp = (LocalizationKey) "QuantityTsp";
        public static readonly LocalizationKey QuantityTbsp = (LocalizationKey) "QuantityTbsp";
        /// <summary>
        /// Clove and Piece are the only units with separate singular and plural keys.
        /// QuantitySticks and QuantitySlices exist in the plural only, so choosing a key by amount
        /// applies only to those two pairs.
        /// </summary>
        public static readonly LocalizationKey QuantityClove = (LocalizationKey) "QuantityClove";
        public static readonly LocalizationKey QuantityCloves = (LocalizationKey) "QuantityCloves";
        public static readonly LocalizationKey QuantityHandfull = (LocalizationKey) "QuantityHandfull";
        public static readonly LocalizationKey QuantityPiece = (LocalizationKey) "QuantityPiece";
        public static readonly LocalizationKey QuantityPieces = (LocalizationKey) "QuantityPieces";
        public static readonly LocalizationKey QuantityMl = (LocalizationKey) "QuantityMl";
        public static readonly LocalizationKey QuantitySticks = (LocalizationKey) "QuantitySticks";
        public static readonly LocalizationKey QuantityKg = (LocalizationKey) "QuantityKg";
        /// <summary>
        /// A unit key for amounts with no unit. It is still a key with its own string, not an empty
        /// string.
        /// </summary>
        public static readonly LocalizationKey QuantityEmpty = (LocalizationKey) "QuantityEmpty";
        public static readonly LocalizationKey QuantityBunch = (LocalizationKey) "QuantityBunch";
        public static readonly LocalizationKey QuantityPound = (LocalizationKey) "QuantityPound";
        public static readonly LocalizationKey QuantitySlices = (LocalizationKey) "QuantitySlices";
        public static readonly LocalizationKey QuantityCup = (LocalizationKey) "QuantityCup";
        public static readonly LocalizationKey QuantityOz = (LocalizationKey) "QuantityOz";
        /// <summary>
        /// Cook-recipe quest titles numbered 1 to 45. The fluff keys below use the same numbers, so
        /// title n and fluff n form a pair by suffix only.
        /// </summary>
        public static readonly LocalizationKey CookRecipeTitle1 = (LocalizationKey) "CookRecipeTitle1";
        public static readonly LocalizationKey CookRecipeTitle2 = (LocalizationKey) "CookRecipeTitle2";
        public static readonly LocalizationKey CookRecipeTitle3 = (LocalizationKey) "CookRecipeTitle3";
        public static readonly LocalizationKey CookRecipeTitle4 = (LocalizationKey) "CookRecipeTitle4";
        public static readonly LocalizationKey CookRecipeTitle5 = (LocalizationKey) "CookRecipeTitle5";
        public static readonly LocalizationKey CookRecipeTitle6 = (LocalizationKey) "CookRecipeTitle6";
        public static readonly LocalizationKey CookRecipeTitle7 = (LocalizationKey) "CookRecipeTitle7";
        public static readonly LocalizationKey CookRecipeTitle8 = (LocalizationKey) "CookRecipeTitle8";
        public static readonly LocalizationKey CookRecipeTitle9 = (LocalizationKey) "CookRecipeTitle9";
        public static readonly LocalizationKey CookRecipeTitle10 = (LocalizationKey) "CookRecipeTitle10";
        public static readonly LocalizationKey CookRecipeTitle11 = (LocalizationKey) "CookRecipeTitle11";
        public static readonly LocalizationKey CookRecipeTitle12 = (LocalizationKey) "CookRecipeTitle12";
        public static readonly LocalizationKey CookRecipeTitle13 = (LocalizationKey) "CookRecipeTitle13";
        public static readonly LocalizationKey CookRecipeTitle14 = (LocalizationKey) "CookRecipeTitle14";
        public static readonly LocalizationKey CookRecipeTitle15 = (LocalizationKey) "CookRecipeTitle15";
        public static readonly LocalizationKey CookRecipeTitle16 = (LocalizationKey) "CookRecipeTitle16";
        public static readonly LocalizationKey CookRecipeTitle17 = (LocalizationKey) "CookRecipeTitle17";
        public static readonly LocalizationKey CookRecipeTitle18 = (LocalizationKey) "CookRecipeTitle18";
        public static readonly LocalizationKey CookRecipeTitle19 = (LocalizationKey) "CookRecipeTitle19";
        public static readonly LocalizationKey CookRecipeTitle20 = (LocalizationKey) "CookRecipeTitle20";
        public static readonly LocalizationKey CookRecipeTitle21 = (LocalizationKey) "CookRecipeTitle21";
        public static readonly LocalizationKey CookRecipeTitle22 = (LocalizationKey) "CookRecipeTitle22";
        public static readonly LocalizationKey CookRecipeTitle23 = (LocalizationKey) "CookRecipeTitle23";
        public static readonly LocalizationKey CookRecipeTitle24 = (LocalizationKey) "CookRecipeTitle24";
        public static readonly LocalizationKey CookRecipeTitle25 = (LocalizationKey) "CookRecipeTitle25";
        public static readonly LocalizationKey CookRecipeTitle26 = (LocalizationKey) "CookRecipeTitle26";
        public static readonly LocalizationKey CookRecipeTitle27 = (LocalizationKey) "CookRecipeTitle27";
        public static readonly LocalizationKey CookRecipeTitle28 = (LocalizationKey) "CookRecipeTitle28";
        public static readonly LocalizationKey CookRecipeTitle29 = (LocalizationKey) "CookRecipeTitle29";
        public static readonly LocalizationKey CookRecipeTitle30 = (LocalizationKey) "CookRecipeTitle30";
        public static readonly LocalizationKey CookRecipeTitle31 = (LocalizationKey) "CookRecipeTitle31";
        public static readonly LocalizationKey CookRecipeTitle32 = (LocalizationKey) "CookRecipeTitle32";
        public static readonly LocalizationKey CookRecipeTitle33 = (LocalizationKey) "CookRecipeTitle33";
        public static readonly LocalizationKey CookRecipeTitle34 = (LocalizationKey) "CookRecipeTitle34";
        public static readonly LocalizationKey CookRecipeTitle35 = (LocalizationKey) "CookRecipeTitle35";
        public static readonly LocalizationKey CookRecipeTitle36 = (LocalizationKey) "CookRecipeTitle36";
        public static readonly LocalizationKey CookRecipeTitle37 = (LocalizationKey) "CookRecipeTitle37";
        public static readonly LocalizationKey CookRecipeTitle38 = (LocalizationKey) "CookRecipeTitle38";
        public static readonly LocalizationKey CookRecipeTitle39 = (LocalizationKey) "CookRecipeTitle39";
        public static readonly LocalizationKey CookRecipeTitle40 = (LocalizationKey) "CookRecipeTitle40";
        public static readonly LocalizationKey CookRecipeTitle41 = (LocalizationKey) "CookRecipeTitle41";
        public static readonly LocalizationKey CookRecipeTitle42 = (LocalizationKey) "CookRecipeTitle42";
        public static readonly LocalizationKey CookRecipeTitle43 = (LocalizationKey) "CookRecipeTitle43";
        public static readonly LocalizationKey CookRecipeTitle44 = (LocalizationKey) "CookRecipeTitle44";
        public static readonly LocalizationKey CookRecipeTitle45 = (LocalizationKey) "CookRecipeTitle45";
        /// <summary>
        /// Titles for earning three stars in a minigame, numbered 1 to 5. Their fluff keys below
        /// share these numbers.
        /// </summary>
        public static readonly LocalizationKey Earn3StarsInMinigameTitle1 = (LocalizationKey) "Earn3StarsInMinigameTitle1";
        public static readonly LocalizationKey Earn3StarsInMinigameTitle2 = (LocalizationKey) "Earn3StarsInMinigameTitle2";
        public static readonly LocalizationKey Earn3StarsInMinigameTitle3 = (LocalizationKey) "Earn3StarsInMinigameTitle3";
        public static readonly LocalizationKey Earn3StarsInMinigameTitle4 = (LocalizationKey) "Earn3StarsInMinigameTitle4";
        public static readonly LocalizationKey Earn3StarsInMinigameTitle5 = (LocalizationKey) "Earn3StarsInMinigameTitle5";
        /// <summary>
        /// Flavour texts numbered 1 to 45, one per CookRecipeTitle number. Adding a title needs a
        /// fluff key with the same number to keep the pairs aligned.
        /// </summary>
        public static readonly LocalizationKey CookRecipeFluff1 = (LocalizationKey) "CookRecipeFluff1";
        public static readonly LocalizationKey CookRecipeFluff2 = (LocalizationKey) "CookRecipeFluff2";
        public static readonly LocalizationKey CookRecipeFluff3 = (LocalizationKey) "CookRecipeFluff3";
        public static readonly LocalizationKey CookRecipeFluff4 = (LocalizationKey) "CookRecipeFluff4";
        public static readonly LocalizationKey CookRecipeFluff5 = (LocalizationKey) "CookRecipeFluff5";
        public static readonly LocalizationKey CookRecipeFluff6 = (LocalizationKey) "CookRecipeFluff6";
        public static readonly LocalizationKey CookRecipeFluff7 = (LocalizationKey) "CookRecipeFluff7";
        public static readonly LocalizationKey CookRecipeFluff8 = (LocalizationKey) "CookRecipeFluff8";
        public static readonly LocalizationKey CookRecipeFluff9 = (LocalizationKey) "CookRecipeFluff9";
        public static readonly LocalizationKey CookRecipeFluff10 = (LocalizationKey) "CookRecipeFluff10";
        public static readonly LocalizationKey CookRecipeFluff11 = (LocalizationKey) "CookRecipeFluff11";
        public static readonly LocalizationKey CookRecipeFluff12 = (LocalizationKey) "CookRecipeFluff12";
        public static readonly LocalizationKey CookRecipeFluff13 = (LocalizationKey) "CookRecipeFluff13";
        public static readonly LocalizationKey CookRecipeFluff14 = (LocalizationKey) "CookRecipeFluff14";
        public static readonly LocalizationKey CookRecipeFluff15 = (LocalizationKey) "CookRecipeFluff15";
        public static readonly LocalizationKey CookRecipeFluff16 = (LocalizationKey) "CookRecipeFluff16";
        public static readonly LocalizationKey CookRecipeFluff17 = (LocalizationKey) "CookRecipeFluff17";
        public static readonly LocalizationKey CookRecipeFluff18 = (LocalizationKey) "CookRecipeFluff18";
        public static readonly LocalizationKey CookRecipeFluff19 = (LocalizationKey) "CookRecipeFluff19";
        public static readonly LocalizationKey CookRecipeFluff20 = (LocalizationKey) "CookRecipeFluff20";
        public static readonly LocalizationKey CookRecipeFluff21 = (LocalizationKey) "CookRecipeFluff21";
        public static readonly LocalizationKey CookRecipeFluff22 = (LocalizationKey) "CookRecipeFluff22";
        public static readonly LocalizationKey CookRecipeFluff23 = (LocalizationKey) "CookRecipeFluff23";
        public static readonly LocalizationKey CookRecipeFluff24 = (LocalizationKey) "CookRecipeFluff24";
        public static readonly LocalizationKey CookRecipeFluff25 = (LocalizationKey) "CookRecipeFluff25";
        public static readonly LocalizationKey CookRecipeFluff26 = (LocalizationKey) "CookRecipeFluff26";
        public static readonly LocalizationKey CookRecipeFluff27 = (LocalizationKey) "CookRecipeFluff27";
        public static readonly LocalizationKey CookRecipeFluff28 = (LocalizationKey) "CookRecipeFluff28";
        public static readonly LocalizationKey CookRecipeFluff29 = (LocalizationKey) "CookRecipeFluff29";
        public static readonly LocalizationKey CookRecipeFluff30 = (LocalizationKey) "CookRecipeFluff30";
        public static readonly LocalizationKey CookRecipeFluff31 = (LocalizationKey) "CookRecipeFluff31";
        public static readonly LocalizationKey CookRecipeFluff32 = (LocalizationKey) "CookRecipeFluff32";
        public static readonly LocalizationKey CookRecipeFluff33 = (LocalizationKey) "CookRecipeFluff33";
        public static readonly LocalizationKey CookRecipeFluff34 = (LocalizationKey) "CookRecipeFluff34";
        public static readonly LocalizationKey CookRecipeFluff35 = (LocalizationKey) "CookRecipeFluff35";
        public static readonly LocalizationKey CookRecipeFluff36 = (LocalizationKey) "CookRecipeFluff36";
        public static readonly LocalizationKey CookRecipeFluff37 = (LocalizationKey) "CookRecipeFluff37";
        public static readonly LocalizationKey CookRecipeFluff38 = (LocalizationKey) "CookRecipeFluff38";
        public static readonly LocalizationKey CookRecipeFluff39 = (LocalizationKey) "CookRecipeFluff39";
        public static readonly LocalizationKey CookRecipeFluff40 = (LocalizationKey) "CookRecipeFluff40";
        public static readonly LocalizationKey CookRecipeFluff41 = (LocalizationKey) "CookRecipeFluff41";
        public static readonly LocalizationKey CookRecipeFluff42 = (LocalizationKey) "CookRecipeFluff42";
        public static readonly LocalizationKey CookRecipeFluff43 = (LocalizationKey) "CookRecipeFluff43";
        public static readonly LocalizationKey CookRecipeFluff44 = (LocalizationKey) "CookRecipeFluff44";
        public static readonly LocalizationKey CookRecipeFluff45 = (LocalizationKey) "CookRecipeFluff45";
        /// <summary>
        /// Fluff texts 1 to 5 for the three-star titles above.
        /// </summary>
        public static readonly LocalizationKey Earn3StarsInMinigameFluff1 = (LocalizationKey) "Earn3StarsInMinigameFluff1";
        public static readonly LocalizationKey Earn3StarsInMinigameFluff2 = (LocalizationKey) "Earn3StarsInMinigameFluff2";
        public static readonly LocalizationKey Earn3StarsInMinigameFluff3 = (LocalizationKey) "Earn3StarsInMinigameFluff3";
        public static readonly LocalizationKey Earn3StarsInMinigameFluff4 = (LocalizationKey) "Earn3StarsInMinigameFluff4";
        public static readonly LocalizationKey Earn3StarsInMinigameFluff5 = (LocalizationKey) "Earn3StarsInMinigameFluff5";
        /// <summary>
        /// One result key per star count: none, one, two and three. A dish with 2 stars maps by
        /// name to RecipeResultsTwoStars. No key above three is declared.
        /// </summary>
        public static readonly LocalizationKey RecipeResultsYourDishScore = (LocalizationKey) "RecipeResultsYourDishScore";
        public static readonly LocalizationKey RecipeResultsNoStars = (LocalizationKey) "RecipeResultsNoStars";
        public static readonly LocalizationKey RecipeResultsOneStar = (LocalizationKey) "RecipeResultsOneStar";
        public static readonly LocalizationKey RecipeResultsTwoStars = (LocalizationKey) "RecipeResultsTwoStars";
        public static readonly LocalizationKey RecipeResultsThreeStars = (LocalizationKey) "RecipeResultsThreeStars";
        /// <summary>
        /// First-time user experience keys. They are declared in an order that reads like a
        /// sequence of tutorial lines, but nothing here enforces that order.
        /// </summary>
        public static readonly LocalizationKey FTUXIntroToSara = (LocalizationKey) "FTUXIntroToSara";
        public static readonly LocalizationKey FTUXIntroToSaraCont = (LocalizationKey) "FTUXIntroToSaraCont";
        public static readonly LocalizationKey FTUXHintToDinnerParty = (LocalizationKey) "FTUXHintToDinnerParty";
        public static readonly LocalizationKey FTUXObjectiveStated = (LocalizationKey) "FTUXObjectiveStated";
        public static readonly LocalizationKey FTUXObjectiveGiven = (LocalizationKey) "FTUXObjectiveGiven";
        public static readonly LocalizationKey FTUXRecipeFlowIntro = (LocalizationKey) "FTUXRecipeFlowIntro";
        public static readonly LocalizationKey FTUXKitchenInteractions = (LocalizationKey) "FTUXKitchenInteractions";
        public static readonly LocalizationKey FTUXPhoneIntroduced = (LocalizationKey) "FTUXPhoneIntroduced";
        public static readonly LocalizationKey FTUXPhoneFunctionalityExplained = (LocalizationKey) "FTUXPhoneFunctionalityExplained";
        public static readonly LocalizationKey FTUXNextObjectiveGiven = (LocalizationKey) "FTUXNextObjectiveGiven";
        public static readonly LocalizationKey FTUXPassiveActionExplained = (LocalizationKey) "FTUXPassiveActionExplained";
        public static readonly LocalizationKey FTUXMultiCookingActions = (LocalizationKey) "FTUXMultiCookingActions";
        public static readonly LocalizationKey FTUXNextMinigame = (LocalizationKey) "FTUXNextMinigame";
        public static readonly LocalizationKey FTUXPassiveActionEnds = (LocalizationKey) "FTUXPassiveActionEnds";
        public static readonly LocalizationKey FTUXTapMixer = (LocalizationKey) "FTUXTapMixer";
        public static readonly LocalizationKey FTUXSetSceneForFreeform = (LocalizationKey) "FTUXSetSceneForFreeform";
        public static readonly LocalizationKey FTUXHintToEndGoalContent = (LocalizationKey) "FTUXHintToEndGoalContent";
        public static readonly LocalizationKey FTUXDinnerpartyReminder = (LocalizationKey) "FTUXDinnerpartyReminder";
        public static readonly LocalizationKey FTUXFreeform = (LocalizationKey) "FTUXFreeform";
        public static readonly LocalizationKey FTUXReminderOfPhoneFunction = (LocalizationKey) "FTUXReminderOfPhoneFunction";
        /// <summary>
        /// The string contains Mingame, without the i of Minigame, so it is matched only as
        /// written.
        /// </summary>
        public static readonly LocalizationKey FTUXAMingameActionIsSelected = (LocalizationKey) "FTUXAMingameActionIsSelected";
        public static readonly LocalizationKey FTUXRushStep = (LocalizationKey) "FTUXRushStep";
        public static readonly LocalizationKey FTUXPizzaInTheOven = (LocalizationKey) "FTUXPizzaInTheOven";
        public static readonly LocalizationKey FTUXSurprise = (LocalizationKey) "FTUXSurprise";
        public static readonly LocalizationKey FTUXNewPlaces = (LocalizationKey) "FTUXNewPlaces";
        public static readonly LocalizationKey FTUXWeCanAlways = (LocalizationKey) "FTUXWeCanAlways";
        public static readonly LocalizationKey FTUXLetsCheckPizza = (LocalizationKey) "FTUXLetsCheckPizza";
        public static readonly LocalizationKey FTUXOvenFinished = (LocalizationKey) "FTUXOvenFinished";
        public static readonly LocalizationKey FTUXScoreDecreaseExplanation = (LocalizationKey) "FTUXScoreDecreaseExplanation";
        public static readonly LocalizationKey FTUXTapOnContinueButton = (LocalizationKey) "FTUXTapOnContinueButton";
        public static readonly LocalizationKey FTUXTapOnBlogButton = (LocalizationKey) "FTUXTapOnBlogButton";
        public static readonly LocalizationKey FTUXTapOnCollectButton = (LocalizationKey) "FTUXTapOnCollectButton";
        /// <summary>
        /// A separate key from FTUXTapOnContinueButton, so the two prompts can carry different
        /// texts.
        /// </summary>
        public static readonly LocalizationKey FTUXTapOnContinueButton2 = (LocalizationKey) "FTUXTapOnContinueButton2";
        public static readonly LocalizationKey FTUXExitTabletScreen = (LocalizationKey) "FTUXExitTabletScreen";
        public static readonly LocalizationKey FTUXFluff = (LocalizationKey) "FTUXFluff";
        public static readonly LocalizationKey FTUXPartyTime = (LocalizationKey) "FTUXPartyTime";
        public static readonly LocalizationKey FTUXFirstPartyComplete = (LocalizationKey) "FTUXFirstPartyComplete";
        public static readonly LocalizationKey FTUXMorePartiesHinted = (LocalizationKey) "FTUXMorePartiesHinted";
        public static readonly LocalizationKey FTUXSaraRival = (LocalizationKey) "FTUXSaraRival";
        public static readonly LocalizationKey FTUXNewRecipes = (LocalizationKey) "FTUXNewRecipes";
        public static readonly LocalizationKey FTUXRecipes = (LocalizationKey) "FTUXRecipes";
        public static readonly LocalizationKey FTUXConclude = (LocalizationKey) "FTUXConclude";
        /// <summary>
        /// Achievement titles numbered 1 to 33. The description keys below use the same numbers.
        /// </summary>
        public static readonly LocalizationKey AchievementTitle1 = (LocalizationKey) "AchievementTitle1";
        public static readonly LocalizationKey AchievementTitle2 = (LocalizationKey) "AchievementTitle2";
        public static readonly LocalizationKey AchievementTitle3 = (LocalizationKey) "AchievementTitle3";
        public static readonly LocalizationKey AchievementTitle4 = (LocalizationKey) "AchievementTitle4";
        public static readonly LocalizationKey AchievementTitle5 = (LocalizationKey) "AchievementTitle5";
        public static readonly LocalizationKey AchievementTitle6 = (LocalizationKey) "AchievementTitle6";
        public static readonly LocalizationKey AchievementTitle7 = (LocalizationKey) "AchievementTitle7";
        public static readonly LocalizationKey AchievementTitle8 = (LocalizationKey) "AchievementTitle8";
        public static readonly LocalizationKey AchievementTitle9 = (LocalizationKey) "AchievementTitle9";
        public static readonly LocalizationKey AchievementTitle10 = (LocalizationKey) "AchievementTitle10";
        public static readonly LocalizationKey AchievementTitle11 = (LocalizationKey) "AchievementTitle11";
        public static readonly LocalizationKey AchievementTitle12 = (LocalizationKey) "AchievementTitle12";
        public static readonly LocalizationKey AchievementTitle13 = (LocalizationKey) "AchievementTitle13";
        public static readonly LocalizationKey AchievementTitle14 = (LocalizationKey) "AchievementTitle14";
        public static readonly LocalizationKey AchievementTitle15 = (LocalizationKey) "AchievementTitle15";
        public static readonly LocalizationKey AchievementTitle16 = (LocalizationKey) "AchievementTitle16";
        public static readonly LocalizationKey AchievementTitle17 = (LocalizationKey) "AchievementTitle17";
        public static readonly LocalizationKey AchievementTitle18 = (LocalizationKey) "AchievementTitle18";
        public static readonly LocalizationKey AchievementTitle19 = (LocalizationKey) "AchievementTitle19";
        public static readonly LocalizationKey AchievementTitle20 = (LocalizationKey) "AchievementTitle20";
        public static readonly LocalizationKey AchievementTitle21 = (LocalizationKey) "AchievementTitle21";
        public static readonly LocalizationKey AchievementTitle22 = (LocalizationKey) "AchievementTitle22";
        public static readonly LocalizationKey AchievementTitle23 = (LocalizationKey) "AchievementTitle23";
        public static readonly LocalizationKey AchievementTitle24 = (LocalizationKey) "AchievementTitle24";
        public static readonly LocalizationKey AchievementTitle25 = (LocalizationKey) "AchievementTitle25";
        public static readonly LocalizationKey AchievementTitle26 = (LocalizationKey) "AchievementTitle26";
        public static readonly LocalizationKey AchievementTitle27 = (LocalizationKey) "AchievementTitle27";
        public static readonly LocalizationKey AchievementTitle28 = (LocalizationKey) "AchievementTitle28";
        public static readonly LocalizationKey AchievementTitle29 = (LocalizationKey) "AchievementTitle29";
        public static readonly LocalizationKey AchievementTitle30 = (LocalizationKey) "AchievementTitle30";
        public static readonly LocalizationKey AchievementTitle31 = (LocalizationKey) "AchievementTitle31";
        public static readonly LocalizationKey AchievementTitle32 = (LocalizationKey) "AchievementTitle32";
        public static readonly LocalizationKey AchievementTitle33 = (LocalizationKey) "AchievementTitle33";
        /// <summary>
        /// Achievement descriptions 1 to 33. Description n goes with title n by number only, so
        /// adding an achievement needs both keys.
        /// </summary>
        public static readonly LocalizationKey AchievementDescription1 = (LocalizationKey) "AchievementDescription1";
        public static readonly LocalizationKey AchievementDescription2 = (LocalizationKey) "AchievementDescription2";
        public static readonly LocalizationKey AchievementDescription3 = (LocalizationKey) "AchievementDescription3";
        public static readonly LocalizationKey AchievementDescription4 = (LocalizationKey) "AchievementDescription4";
        public static readonly LocalizationKey AchievementDescription5 = (LocalizationKey) "AchievementDescription5";
        public static readonly LocalizationKey AchievementDescription6 = (LocalizationKey) "AchievementDescription6";
        public static readonly LocalizationKey AchievementDescription7 = (LocalizationKey) "AchievementDescription7";
        public static readonly LocalizationKey AchievementDescription8 = (LocalizationKey) "AchievementDescription8";
        public static readonly LocalizationKey AchievementDescription9 = (LocalizationKey) "AchievementDescription9";
        public static readonly LocalizationKey AchievementDescription10 = (LocalizationKey) "AchievementDescription10";
        public static readonly LocalizationKey AchievementDescription11 = (LocalizationKey) "AchievementDescription11";
        public static readonly LocalizationKey AchievementDescription12 = (LocalizationKey) "AchievementDescription12";
        public static readonly LocalizationKey AchievementDescription13 = (LocalizationKey) "AchievementDescription13";
        public static readonly LocalizationKey AchievementDescription14 = (LocalizationKey) "AchievementDescription14";
        public static readonly LocalizationKey AchievementDescription15 = (LocalizationKey) "AchievementDescription15";
        public static readonly LocalizationKey AchievementDescription16 = (LocalizationKey) "AchievementDescription16";
        public static readonly LocalizationKey AchievementDescription17 = (LocalizationKey) "AchievementDescription17";
        public static readonly LocalizationKey AchievementDescription18 = (LocalizationKey) "AchievementDescription18";
        public static readonly LocalizationKey AchievementDescription19 = (LocalizationKey) "AchievementDescription19";
        public static readonly LocalizationKey AchievementDescription20 = (LocalizationKey) "AchievementDescription20";
        public static readonly LocalizationKey AchievementDescription21 = (LocalizationKey) "AchievementDescription21";
        public static readonly LocalizationKey AchievementDescription22 = (LocalizationKey) "AchievementDescription22";
        public static readonly LocalizationKey AchievementDescription23 = (LocalizationKey) "AchievementDescription23";
        public static readonly LocalizationKey AchievementDescription24 = (LocalizationKey) "AchievementDescription24";
        public static readonly LocalizationKey AchievementDescription25 = (LocalizationKey) "AchievementDescription25";
        public static readonly LocalizationKey AchievementDescription26 = (LocalizationKey) "AchievementDescription26";
        public static readonly LocalizationKey AchievementDescription27 = (LocalizationKey) "AchievementDescription27";
        public static readonly LocalizationKey AchievementDescription28 = (LocalizationKey) "AchievementDescription28";
        public static readonly LocalizationKey AchievementDescription29 = (LocalizationKey) "AchievementDescription29";
        public static readonly LocalizationKey AchievementDescription30 = (LocalizationKey) "AchievementDescription30";
        public static readonly LocalizationKey AchievementDescription31 = (LocalizationKey) "AchievementDescription31";
        public static readonly LocalizationKey AchievementDescription32 = (LocalizationKey) "AchievementDescription32";
        public static readonly LocalizationKey AchievementDescription33 = (LocalizationKey) "AchievementDescription33";
        /// <summary>
        /// Window title keys, one per tablet window, each TabletWindow plus the window name.
        /// </summary>
        public static readonly LocalizationKey TabletWindowChallenges = (LocalizationKey) "TabletWindowChallenges";
        public static readonly LocalizationKey TabletWindowAchievements = (LocalizationKey) "TabletWindowAchievements";
        public static readonly LocalizationKey TabletWindowBlog = (LocalizationKey) "TabletWindowBlog";
        public static readonly LocalizationKey TabletWindowBlogCreation = (LocalizationKey) "TabletWindowBlogCreation";
        public static readonly LocalizationKey TabletWindowRecipeLeaderboard = (LocalizationKey) "TabletWindowRecipeLeaderboard";
        public static readonly LocalizationKey TabletWindowQuests = (LocalizationKey) "TabletWindowQuests";
        public static readonly LocalizationKey TabletWindowShop = (LocalizationKey) "TabletWindowShop";
        public static readonly LocalizationKey TabletWindowCustomization = (LocalizationKey) "TabletWindowCustomization";
        public static readonly LocalizationKey TabletWindowAvatarCreation = (LocalizationKey) "TabletWindowAvatarCreation";
        public static readonly LocalizationKey TabletWindowCuisinesSelection = (LocalizationKey) "TabletWindowCuisinesSelection";
        public static readonly LocalizationKey TabletWindowDinnerPartyResult = (LocalizationKey) "TabletWindowDinnerPartyResult";
        public static readonly LocalizationKey TabletWindowFriendsList = (LocalizationKey) "TabletWindowFriendsList";
        public static readonly LocalizationKey TabletWindowGuestInvite = (LocalizationKey) "TabletWindowGuestInvite";
        public static readonly LocalizationKey TabletWindowGuestRecipeSelection = (LocalizationKey) "TabletWindowGuestRecipeSelection";
        public static readonly LocalizationKey TabletWindowHome = (LocalizationKey) "TabletWindowHome";
        public static readonly LocalizationKey TabletWindowRealRecipe = (LocalizationKey) "TabletWindowRealRecipe";
        public static readonly LocalizationKey TabletWindowRecipeDetails = (LocalizationKey) "TabletWindowRecipeDetails";
        public static readonly LocalizationKey TabletWindowReward = (LocalizationKey) "TabletWindowReward";
        public static readonly LocalizationKey TabletWindowRecipesSelection = (LocalizationKey) "TabletWindowRecipesSelection";
        public static readonly LocalizationKey TabletWindowOptions = (LocalizationKey) "TabletWindowOptions";
        public static readonly LocalizationKey TabletWindowStorage = (LocalizationKey) "TabletWindowStorage";
        /// <summary>
        /// A label for recipe high scores, separate from TabletWindowRecipeLeaderboard.
        /// </summary>
        public static readonly LocalizationKey RecipeHighscores = (LocalizationKey) "RecipeHighscores";
        /// <summary>
        /// A pop-up title and explanation for reducing a timer, separate from
        /// PassiveTimerPopUpReduce and PopUpSkipTime.
        /// </summary>
        public static readonly LocalizationKey ReduceTimePopup = (LocalizationKey) "ReduceTimePopup";
        public static readonly LocalizationKey ReduceTimeExplanation = (LocalizationKey) "ReduceTimeExplanation";
        /// <summary>
        /// Error and confirmation pop-up texts for video, purchases, slots, seats, internet and
        /// skipping time.
        /// </summary>
        public static readonly LocalizationKey VideoErrorPopUpMessage = (LocalizationKey) "VideoErrorPopUpMessage";
        public static readonly LocalizationKey PopUpPurchaseError = (LocalizationKey) "PopUpPurchaseError";
        public static readonly LocalizationKey PopUpConfirmationTitle = (LocalizationKey) "PopUpConfirmationTitle";
        public static readonly LocalizationKey PopUpSlotConfirmationText = (LocalizationKey) "PopUpSlotConfirmationText";
        public static readonly LocalizationKey PopUpPurchaseSuccessful = (LocalizationKey) "PopUpPurchaseSuccessful";
        /// <summary>
        /// A connection prompt separate from NoConnectForDailyReward, which is the only one of the
        /// two with English text in this class.
        /// </summary>
        public static readonly LocalizationKey PopUpInternetConnect = (LocalizationKey) "PopUpInternetConnect";
        public static readonly LocalizationKey PopUpFBError = (LocalizationKey) "PopUpFBError";
        public static readonly LocalizationKey PopUpSeatConfirmationText = (LocalizationKey) "PopUpSeatConfirmationText";
        public static readonly LocalizationKey PopUpSkipTime = (LocalizationKey) "PopUpSkipTime";
        public static readonly LocalizationKey PopupRefreshText = (LocalizationKey) "PopupRefreshText";
        public static readonly LocalizationKey FBSeasonMessage = (LocalizationKey) "FBSeasonMessage";
        /// <summary>
        /// A message for a failed store connection, separate from the purchase error key above.
        /// </summary>
        public static readonly LocalizationKey NoStoreConnection = (LocalizationKey) "NoStoreConnection";
        /// <summary>
        /// Android and iOS variants of the same message. Both keys are always declared, so the code
        /// that shows the message picks the one for the running platform.
        /// </summary>
        public static readonly LocalizationKey NotLoggedInConnectionAndroid = (LocalizationKey) "NotLoggedInConnectionAndroid";
        public static readonly LocalizationKey NotLoggedInConnectionIOS = (LocalizationKey) "NotLoggedInConnectionIOS";
        /// <summary>
        /// The inventory-full pop-up: title, description, and two option labels for selling and
        /// storage.
        /// </summary>
        public static readonly LocalizationKey InventoryFullTitle = (LocalizationKey) "InventoryFullTitle";
        public static readonly LocalizationKey InventoryFullDescription = (LocalizationKey) "InventoryFullDescription";
        public static readonly LocalizationKey InventoryFullSell = (LocalizationKey) "InventoryFullSell";
        public static readonly LocalizationKey InventoryFullStorage = (LocalizationKey) "InventoryFullStorage";
    }
}
