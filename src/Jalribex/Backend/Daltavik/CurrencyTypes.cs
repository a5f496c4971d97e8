/*
 * Maps the two CurrencyType values to the numeric ids that Spil game data gives the currencies
 * named "currency_soft" and "currency_hard", and maps ids back. The lookup runs lazily on first
 * use of any member, and its outcome is latched. After one failure it is never retried, and GetID
 * falls back to fixed ids.
 */
namespace Pelsara.Jalribex.Backend.Daltavik
{
    using System;
    using System.Linq;
    using UnityEngine;

    public static class CurrencyTypes
    {
        private const string SOFT_CURRENCY_NAME = "currency_soft";
        private const string HARD_CURRENCY_NAME = "currency_hard";

        /// <summary>
        /// Setting either isInitialized or initializationFailed stops Initialize from running
        /// again.
        /// </summary>
        private static bool isInitialized;
        private static int softCurrencyId;
        private static int hardCurrencyId;
        private static bool initializationFailed;

        public static bool InitializationFailed
        {
            get
            {
                Initialize();
                return initializationFailed;
            }
        }

        /// <summary>
        /// Extension method. For example, once the lookup has failed, CurrencyType.Hard.GetID()
        /// returns 1 whatever the game data holds.
        /// </summary>
        public static int GetID(this CurrencyType type)
        {
            Initialize();

            if (initializationFailed)
            {
                switch (type)
                {
                    case CurrencyType.Soft:
                        return 0;
                    case CurrencyType.Hard:
                        return 1;
                    default:
                        throw new ArgumentOutOfRangeException("type", type, null);
                }
            }
            else
            {
                switch (type)
                {
                    case CurrencyType.Soft:
                        return softCurrencyId;
                    case CurrencyType.Hard:
                        return hardCurrencyId;
                    default:
                        throw new ArgumentException("Unknown currency type: " + type);
                }
            }
        }

        /// <summary>
        /// Soft is compared first, so an id that matches both resolves to Soft. Any other id
        /// throws, with both known ids in the message.
        /// </summary>
        public static CurrencyType GetType(int currencyId)
        {
            Initialize();
            if (currencyId == softCurrencyId)
            {
                return CurrencyType.Soft;
            }
            else if (currencyId == hardCurrencyId)
            {
                return CurrencyType.Hard;
            }
            else
            {
                throw new ArgumentException("Unknown currency ID " + currencyId + " (soft=" + softCurrencyId + ", hard=" + hardCurrencyId + ")");
            }
        }

        public static bool IsCurrencyId(int currencyId)
        {
            Initialize();
            return currencyId == softCurrencyId || currencyId == hardCurrencyId;
        }

        /// <summary>
        /// Each missing object is logged and sets the failure flag. Currencies are matched by exact
        /// name, and the first match is used.
        /// </summary>
        private static void Initialize()
        {
            if(isInitialized || initializationFailed)
            {
                return;
            }
            if(SpilGames.Unity.Spil.GameData == null)
            {
                Debug.LogError("SpilGames.Unity.Spil.GameData == null");
                initializationFailed = true;
                return;
            }
            if (SpilGames.Unity.Spil.GameData.Currencies == null)
            {
                Debug.LogError("SpilGames.Unity.Spil.GameData.Currencies == null");
                initializationFailed = true;
                return;
            }
            var softCurrency = SpilGames.Unity.Spil.GameData.Currencies.FirstOrDefault(c => c.Name == SOFT_CURRENCY_NAME);
            if (softCurrency == null)
            {
                Debug.LogError("softCurrency == null");
                initializationFailed = true;
                return;
            }
            // The soft id is stored before the hard lookup, so it can hold a real id even when
            // initialization then fails.
            softCurrencyId = softCurrency.Id;
            var hardCurrency = SpilGames.Unity.Spil.GameData.Currencies.FirstOrDefault(c => c.Name == HARD_CURRENCY_NAME);
            if (hardCurrency == null)
            {
                Debug.LogError("hardCurrency == null");
                initializationFailed = true;
                return;
            }
            hardCurrencyId = hardCurrency.Id;
            isInitialized = true;
        }
    }
}
