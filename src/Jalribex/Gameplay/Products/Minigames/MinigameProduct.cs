/*
 * Base for every product made by a minigame. Subclasses supply the minigame ID and the inputs.
 * From those inputs this class derives the dependency tree of other minigame products, the raw
 * ingredients and the utensils a product needs, and caches the results. It also checks whether its
 * minigame exists and computes the best score, either from a passive timer record or from the
 * minigame controller. In the editor it warns about missing inputs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Pelsara.Framework.Attributes;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Routines;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.Jalribex.Backend.Daltavik;
using static Pelsara.Jalribex.Backend.Daltavik.Ads;
using Pelsara.Jalribex.GameConfig;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Gameplay.Products.Ingredients;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.Gameplay.Utensils;
using Pelsara.Jalribex.PlayerData;
using UnityEngine;
using UnityEngine.Serialization;

namespace Pelsara.Jalribex.Gameplay.Products.Minigames
{
    public abstract class MinigameProduct : InputProduct, ILocalizable 
    {
        /// <summary>
        /// Static, so it is shared by all products; HasMinigame reads its IsReady state before
        /// using it.
        /// </summary>
        private static ServiceReference<MinigameService> minigameService;

        /// <summary>
        /// Protected and without SerializeField, so Unity does not save this field; it is read and
        /// written through the Recipe property.
        /// </summary>
        protected string recipe;

        /// <summary>
        /// These caches are built lazily by the properties below. The two dependency caches are
        /// cleared on each read outside play mode, while the ingredient and utensil caches are kept
        /// once built.
        /// </summary>
        [NonSerialized]
        private MinigameProduct[] directDependencies;

        [NonSerialized]
        private MinigameProduct[] allDependencies;

        [NonSerialized]
        private Ingredient[] requiredIngredients;

        [NonSerialized]
        private Utensil[] requiredUtensils;

        private ServiceReference<GameConfigService> gameConfigService;

        public abstract MinigameID MinigameID { get; }

        public abstract InputProduct[] Inputs { get; }

        public string Recipe
        {
            get { return recipe; }
            set { recipe = value; }
        }

        public override string DisplayName { get { return MinigameID.DisplayName; } }

        public override string Description { get { return Localization.Localize (GetLocalizeKey ()); } }

        /// <summary>
        /// The base version only logs an error and returns an empty string. A passive minigame that
        /// does not override it gets the "does not implement" error, and an active one gets the
        /// other error.
        /// </summary>
        public virtual string GetPassiveTimerID ()
        {
            if (MinigameID.MinigameController.IsPassive)
            {
                Debug.LogErrorFormat ("Minigame {0} does not implement GetPassiveTimerID", MinigameID.Name);
            }
            else
            {
                Debug.LogError("GetPassiveTimerType called on active minigame!");
            }
            return string.Empty;
        }

        public MinigameProduct[] DirectDependencies
        {
            get
            {
                // Outside play mode the array is rebuilt on every read, so edits to the inputs
                // show at once; in play mode it is built once and reused.
                if (!Application.isPlaying)
                {
                    directDependencies = null;
                }

                if (directDependencies == null)
                {
                    if (Inputs == null)
                    {
                        directDependencies = new MinigameProduct[] {};
                    }
                    else
                    {
                        // Only inputs that are themselves minigame products count, so plain
                        // ingredients are left out.
                        directDependencies = Inputs.OfType<MinigameProduct>().ToArray();
                    }
                }
                return directDependencies;
            }
        }

        /// <summary>
        /// Collected depth-first, with dependencies placed before the products that need them: if X
        /// takes Y and Y takes Z, X gives Z, Y. A product reached by two paths appears twice.
        /// </summary>
        public MinigameProduct[] AllDependencies
        {
            get
            {
                if (!Application.isPlaying)
                {
                    allDependencies = null;
                }

                if (allDependencies == null)
                {
                    var output = new List<MinigameProduct>();
                    for (var i = 0; i < DirectDependencies.Length; i++)
                    {
                        output.AddRange(DirectDependencies[i].AllDependencies);
                    }
                    output.AddRange(DirectDependencies);
                    allDependencies = output.ToArray();
                }
                return allDependencies;
            }
        }

        public bool HasDirectDependencies()
        {
            return DirectDependencies.Length > 0;
        }

        public virtual Utensil Utensil { get { return null; } }

        /// <summary>
        /// True when an ID exists and the service either reports that minigame or is not ready yet;
        /// while the service is not ready, the minigame is assumed to be present.
        /// </summary>
        public bool HasMinigame
        {
            get
            {
                return MinigameID != null && (!minigameService.IsReady || minigameService.Reference.HasMinigame(MinigameID));
            }
        }

        /// <summary>
        /// Ingredients from nested products come first, followed by this product's own Ingredient
        /// inputs. Duplicates are kept, and the cache is never reset, even outside play mode.
        /// </summary>
        public IList<Ingredient> RequiredIngredients
        {
            get
            {
                if (requiredIngredients == null)
                {
                    var output = new List<Ingredient>();
                    for (var i = 0; i < DirectDependencies.Length; i++)
                    {
                        output.AddRange(DirectDependencies[i].RequiredIngredients);
                    }
                    output.AddRange(Inputs.OfType<Ingredient>().ToArray());
                    requiredIngredients = output.ToArray();
                }
                return requiredIngredients;
            }
        }

        /// <summary>
        /// Uses AllDependencies so utensils at every depth are included, and this product's own
        /// utensil is added last. A product whose Utensil is null adds nothing.
        /// </summary>
        public IList<Utensil> RequiredUtensils
        {
            get
            {
                if (requiredUtensils == null)
                {
                    var output = new List<Utensil>();
                    for (var i = 0; i < AllDependencies.Length; i++)
                    {
                        if (AllDependencies[i].Utensil != null)
                        {
                            output.Add(AllDependencies[i].Utensil);
                        }
                    }
                    if (Utensil != null)
                    {
                        output.Add(Utensil);
                    }
                    requiredUtensils = output.ToArray();
                }
                return requiredUtensils;
            }
        }

        /// <summary>
        /// Checks the whole direct level before descending into each dependency recursively, so
        /// nesting at any depth is found; only minigame products are visited, so an ingredient
        /// never matches.
        /// </summary>
        public bool ContainsInput(MinigameProduct input)
        {
            for (var i = 0; i < DirectDependencies.Length; i++)
            {
                if (DirectDependencies[i] == input)
                {
                    return true;
                }
            }
            for (var i = 0; i < DirectDependencies.Length; i++)
            {
                if (DirectDependencies[i].ContainsInput(input))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Unlike Ingredient, the key is the bare Name without the parent enum's name.
        /// </summary>
        public string GetLocalizeKey()
        {
            return Name;
        }

        /// <summary>
        /// Zero when the minigame is missing. Passive minigames read the score from the timer
        /// record keyed by GetPassiveTimerID; active ones use the controller's maximum.
        /// </summary>
        public float MaximumScore
        {
            get
            {
                if (!HasMinigame)
                    return 0;

                if (MinigameID.MinigameController.IsPassive)
                {
                    return gameConfigService.Reference.GetPassiveTimerRecord(GetPassiveTimerID()).Score;
                }
                else
                {
                    return MinigameID.MinigameController.MaximumScore;
                }
            }
        }

        protected override void OnValidate()
        {
            base.OnValidate();
            // A missing or empty input list logs one warning and returns before the per-slot null
            // check.
            if (Inputs == null || Inputs.Length == 0)
            {
                Debug.LogWarning(string.Format("Product {0} has no Inputs", name), this);
                return;
            }

            for (int i = 0; i < Inputs.Length; i++)
            {
                if (Inputs[i] == null)
                {
                    Debug.LogWarning(string.Format("Product {0}.Inputs[{1}] is null", name, i),
                        this);
                }
            }
        }
    }
}
