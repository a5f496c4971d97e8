/*
 * Holds the string keys that name audio items, split into sound effects and music. Each constant's
 * value is the key itself. Nothing here plays or loads audio; callers pass these constants to code
 * that looks items up by name. Because they are const, the C# compiler copies each value into
 * every assembly that uses it, so changing a value means rebuilding those assemblies.
 */
namespace Pelsara.Jalribex.Audio
{
	/// <summary>
	/// A static class used only to group the nested constant classes; it has no members of its own
	/// and cannot be instantiated.
	/// </summary>
	public static class AudioItemNames
    {
        /// <summary>
        /// Sound-effect keys. Value prefixes group them loosely: game_ for play, menu_ and
        /// set_table_menu_ for menus, and phone_ for phone items. The prefixes exist only in the
        /// text; nothing here groups or filters by them.
        /// </summary>
        public static class SFX
        {
			/// <summary>
			/// Constant names are upper-case forms of their values but do not reliably give the
			/// exact text. Some values keep mixed case; for example, GAME_CHEESE_GRATE_01 holds
			/// game_cheese_GRATE_01. Copy the value rather than rebuilding it from the name.
			/// </summary>
			public const string GAME_ADD_POWDER = "game_add_powder";
			public const string GAME_ZOOM_OUT = "game_zoom_out";
			public const string GAME_MENU_APPEARS = "game_menu_appears";
			/// <summary>
			/// Keys ending in _loop_3D exist for the frying pan, blender, mixer, food processor and
			/// boiling; nothing in this file starts or stops them.
			/// </summary>
			public const string GAME_FRYING_PAN_LOOP_3D = "game_frying_pan_loop_3D";
			/// <summary>
			/// The blender, mixer and food processor each have a start, a loop_3D and a stop key,
			/// so every one of these loops has a matching stop key.
			/// </summary>
			public const string GAME_BLENDER_START = "game_blender_start";
			public const string GAME_BLENDER_LOOP_3D = "game_blender_loop_3D";
			public const string GAME_SORT_INGREDIENTS_CORRECT = "game_sort_ingredients_correct";
			public const string GAME_DISH_TIMER_READY = "game_dish_timer_ready";
			public const string GAME_CHOP_INGREDIENT_SLIDE_IN = "game_chop_ingredient_slide_in";
			public const string GAME_ATTENTION_REQUIRED = "game_attention_required";
			public const string GAME_SORT_INGREDIENTS_WRONG = "game_sort_ingredients_wrong";
			public const string GAME_SCORE_STAR_COUNTER_LOOP = "game_score_star_counter_loop";
			public const string GAME_KITCHEN_DEVICE_APPEARS = "game_kitchen_device_appears";
			public const string GAME_DISH_TIMER_STILL_BAKING = "game_dish_timer_still_baking";
			public const string GAME_FRYING_PAN_REMOVE = "game_frying_pan_remove";
			public const string GAME_CIRKEL_APPEARS = "game_cirkel_appears";
			public const string GAME_TIMER_APPEARS = "game_timer_appears";
			/// <summary>
			/// Star milestones are numbered 1 to 3 in both name and value but are declared out of
			/// order, so declaration order says nothing about their sequence.
			/// </summary>
			public const string GAME_SCORE_2_STAR_REACHED = "game_score_2_star_reached";
			public const string GAME_SCORE_1_STAR_REACHED = "game_score_1_star_reached";
			public const string GAME_SORT_INGREDIENTS_COMPLETE_INGREDIENTS_DISSAPPEAR = "game_sort_ingredients_complete_ingredients_dissappear";
			public const string GAME_SWOOSH_RIGHT_LEFT = "game_swoosh_right_left";
			public const string GAME_SCORE_3_STAR_REACHED = "game_score_3_star_reached";
			public const string GAME_KITCHEN_DEVICE_DISSAPPEARS = "game_kitchen_device_dissappears";
			public const string GAME_SCORE_FINISHED_GAME = "game_score_finished_game";
			public const string GAME_SORT_INGREDIENTS_DISSAPPEAR = "game_sort_ingredients_dissappear";
			public const string GAME_SORT_INGREDIENTS_INGREDIENT_APPEAR = "game_sort_ingredients_ingredient_appear";
			public const string GAME_ZOOM_IN = "game_zoom_in";
			public const string GAME_CHOP_INGREDIENTS_CHOP = "game_chop_ingredients_chop";
			public const string VOID = "void";
			public const string GAME_CHEESE_GRATE_01 = "game_cheese_GRATE_01";
			public const string GAME_ADD_SALT_TO_MIXER = "game_add_salt_to_mixer";
			public const string GAME_ADD_THICKLIQUID_TO_MIXER = "game_add_thickliquid_to_mixer";
			public const string GAME_ADD_POWDER_TO_MIXER = "game_add_powder_to_mixer";
			public const string GAME_BLENDER_STOP = "game_blender_stop";
			public const string GAME_MIXER_ON_LOOP_3D = "game_mixer_on_loop_3D";
			public const string GAME_MIXER_ON_STOP = "game_mixer_on_stop";
			public const string GAME_MIXER_ON_START = "game_mixer_on_start";
			public const string GAME_FOODPROCESSOR_START = "game_foodprocessor_start";
			public const string GAME_FOODPROCESSOR_LOOP_3D = "game_foodprocessor_loop_3D";
			public const string GAME_FOODPROCESSOR_STOP = "game_foodprocessor_stop";
			public const string GAME_BOILING_LOOP_3D = "game_boiling_loop_3D";
			public const string GAME_CHOP_INGREDIENTS_SLIDE_OUT = "game_chop_ingredients_slide_out";
			public const string GAME_CLOSE_OVEN = "game_close_oven";
			public const string GAME_PUT_SOMETHING_IN_OVEN = "game_put_something_in_oven";
			public const string GAME_OPEN_OVEN = "game_open_oven";
			public const string GAME_FRIDGE_CLOSE = "game_fridge_close";
			public const string GAME_FRIDGE_OPEN = "game_fridge_open";
			public const string GAME_FRIDGE_ITEM_PLACE_1 = "game_fridge_item_place_1";
			public const string GAME_TURN_KITCHEN_DEVICE_OFF = "game_turn_kitchen_device_off";
			public const string GAME_TURN_KITCHEN_DEVICE_ON = "game_turn_kitchen_device_on";
			public const string GAME_GAS_ON = "game_gas_on";
			public const string GAME_KNIFE_SLICE_1 = "game_knife_slice_1";
			/// <summary>
			/// The KNEAD, PEELING and PASTAMAKER keys keep that upper-case segment inside the
			/// value, for example game_KNEAD_click_1. A case-sensitive match against a lower-cased
			/// key would miss them.
			/// </summary>
			public const string GAME_KNEAD_CLICK_1 = "game_KNEAD_click_1";
			public const string GAME_KNEAD_DOUGH_APPEARS = "game_KNEAD_dough_appears";
			public const string GAME_KNEAD_ROLL_DOUGH_1 = "game_KNEAD_roll_dough_1";
			public const string GAME_MOVE_SWEET = "game_move_sweet";
			public const string GAME_MOVE_PERFECTION = "game_move_perfection";
			public const string GAME_MOVE_FABULICIOUS = "game_move_fabulicious";
			public const string GAME_EGG_BREAK_1 = "game_egg_break_1";
			public const string GAME_PEELING_PEEL_1 = "game_PEELING_peel_1";
			public const string GAME_WHISK_1 = "game_whisk_1";
			public const string GAME_PASTAMAKER_TURN_WHEEL_1 = "game_PASTAMAKER_turn_wheel_1";
			public const string GAME_PASTAMAKER_PASTA_COMES_OUT = "game_PASTAMAKER_pasta_comes_out";
			public const string GAME_PASTAMAKER_STRAIN_MOVE_1 = "game_PASTAMAKER_strain_move_1";
			public const string GAME_PASTAMAKER_STRAIN_WATER_LOOP = "game_PASTAMAKER_strain_water_loop";
			public const string GAME_PAN_ON_STOVE = "game_pan_on_stove";
			public const string GAME_REMOVE_BOWL_FROM_MIXER = "game_remove_bowl_from_mixer";
			public const string GAME_SCORECOUNTER_FINISH = "game_scorecounter_finish";
			public const string GAME_SCORE_STAR_DOWN = "game_score_star_down";
			public const string GAME_SORT_INGREDIENTS_INGREDIENT_STARTJUMP = "game_sort_ingredients_ingredient_startjump";
			public const string GAME_TEXT_APPEARS = "game_text_appears";
			public const string GAME_SCORE_ADD_XP = "game_score_add_XP";
            /// <summary>
            /// Menu keys for general buttons share the menu_general_button_ prefix and cover close,
            /// back, select and next.
            /// </summary>
            public const string MENU_GENERAL_BUTTON_CLOSE = "menu_general_button_close";
            public const string MENU_BUY_ITEM_HARD_CURRENCY = "menu_buy_item_hard_currency";
            public const string MENU_GENERAL_BUTTON_BACK = "menu_general_button_back";
            public const string MENU_SELECT_CUISINE_SREEN = "menu_select_cuisine_sreen";
            public const string MENU_GENERAL_GUEST_ADD = "menu_general_guest_add";
            public const string MENU_GENERAL_BUTTON_SELECT = "menu_general_button_select";
            /// <summary>
            /// The value here is menu_pop-up_popping_up, with hyphens where the constant name has
            /// underscores.
            /// </summary>
            public const string MENU_POP_UP_POPPING_UP = "menu_pop-up_popping_up";
            public const string MENU_GENERAL_GUEST_REMOVE = "menu_general_guest_remove";
            public const string MENU_FORWARD = "menu_forward";
            public const string MENU_GENERAL_BUTTON_NEXT = "menu_general_button_next";
            public const string MENU_ELEMENT_POP_IN = "menu_element_pop_in";
            public const string MENU_CLICK_START_COOKING = "menu_click_start_cooking";
            /// <summary>
            /// Table-setting keys share set_table_menu_click_item_ and mostly end in _1; the chair
            /// style key has no number, so match each value exactly.
            /// </summary>
            public const string SET_TABLE_MENU_CLICK_ITEM_PLATESTYLE_1 = "set_table_menu_click_item_platestyle_1";
            public const string SET_TABLE_MENU_CLICK_ITEM_TABLESTYLE_1 = "set_table_menu_click_item_tablestyle_1";
            public const string SET_TABLE_MENU_CLICK_ITEM_CHAIRSTYLE = "set_table_menu_click_item_chairstyle";
            public const string SET_TABLE_MENU_CLICK_ITEM_CLOTH_1 = "set_table_menu_click_item_cloth_1";
            public const string SET_TABLE_MENU_CLICK_ITEM_CUPSTYLE_1 = "set_table_menu_click_item_cupstyle_1";
            public const string SET_TABLE_MENU_ITEMS = "set_table_menu_items";
            /// <summary>
            /// The phone_ keys cover notification open, close and message, the to-do list appearing
            /// and disappearing, and stars 1 to 3. The star 2 and 3 keys are declared further down.
            /// </summary>
            public const string PHONE_NOTIFICATION_CLOSE = "phone_notification_close";
            public const string PHONE_UNLOCK_TODO = "phone_unlock_todo";
            public const string PHONE_NOTIFICATION_OPEN = "phone_notification_open";
            public const string PHONE_NOTIFICATION_MESSAGE = "phone_notification_message";
            public const string PHONE_ADD_STAR_1 = "phone_add_star_1";
            public const string PHONE_TODOLIST_DISAPPEARS = "phone_todolist_disappears";
            public const string PHONE_TODOLIST_APPEARS = "phone_todolist_appears";
            public const string GAME_DOORBELL_RINGS = "game_doorbell_rings";
            public const string GAME_GUEST_COMMENT_POSITIVE = "game_guest_comment_positive";
            public const string GAME_GUEST_COMMENT_NORMAL = "game_guest_comment_normal";
            public const string GAME_TAP_TO_DO_AND_ZOOM_IN = "game_tap_to_do_and_zoom_in";
            public const string GAME_ADD_WET_INGREDIENTS_TO_WET = "game_add_wet_ingredients_to_wet";
            public const string GAME_ADD_WET_INGREDIENT_TO_DRY = "game_add_wet_ingredient_to_dry";
            public const string GAME_ADD_DRY_INGREDIENTS_TO_DRY_1 = "game_add_dry_ingredients_to_dry_1";
            /// <summary>
            /// Reward chest keys cover appear, disappear and one key per reward kind: diamond,
            /// recipe tip, shopping bag, coin and recipe unlock.
            /// </summary>
            public const string GAME_REWARD_CHEST_APPEAR = "game_reward_chest_appear";
            public const string GAME_REWARD_CHEST_DIAMOND = "game_reward_chest_diamond";
            public const string GAME_REWARD_CHEST_RECIPE_TIP = "game_reward_chest_recipe_tip";
            public const string GAME_REWARD_CHEST_SHOPPING_BAG = "game_reward_chest_shopping_bag";
            public const string GAME_REWARD_CHEST_DISAPPEAR = "game_reward_chest_disappear";
            public const string GAME_REWARD_CHEST_COIN = "game_reward_chest_coin";
            public const string GAME_TIMER_LAST_SECONDS = "game_timer_last_seconds";
            public const string PHONE_ADD_STAR_3 = "phone_add_star_3";
            public const string PHONE_ADD_STAR_2 = "phone_add_star_2";
            public const string GAME_REWARD_CHEST_RECIPE_UNLOCK = "game_reward_chest_recipe_unlock";
            public const string GAME_FRIEND_SEASONING_AVATAR_COMES_IN = "game_friend_seasoning_avatar_comes_in";
            /// <summary>
            /// Another value with a hyphen: game_shiny-bowl_filled, under the name
            /// GAME_SHINY_BOWL_FILLED.
            /// </summary>
            public const string GAME_SHINY_BOWL_FILLED = "game_shiny-bowl_filled";
            public const string GAME_PUT_OBJECT_IN_OBJECT = "game_put_object_in_object";
            public const string GAME_LEVEL_UP = "game_level_up";
            /// <summary>
            /// The leading digit orders these four result keys from 1 notbad up to 4 todiefor. The
            /// labels for 2 to 4 use the same words as ScoreLabel's Tasty, Scrumptious and
            /// ToDieFor.
            /// </summary>
            public const string GAME_RESULT_3_SCRUMPTIOUS = "game_result_3_scrumptious";
            public const string GAME_RESULT_2_TASTY = "game_result_2_tasty";
            public const string GAME_RESULT_4_TODIEFOR = "game_result_4_todiefor";
            public const string GAME_RESULT_1_NOTBAD = "game_result_1_notbad";
            public const string GAME_KNEAD_CUTTINGBOARD_APPEARS = "game_KNEAD_cuttingboard_appears";
            public const string GAME_ADD_CHOPPED_INGREDIENTS_TO_WET_1 = "game_add_chopped_ingredients_to_wet_1";
            public const string GAME_ADD_CHUNKY_INGREDIENTS_TO_WET_1 = "game_add_chunky_ingredients_to_wet_1";
			public const string GAME_RESULTSCREEN_STICKERSOUND = "game_resultscreen_stickersound";
            public const string SET_TABLE_MENU_CLICK_ITEM_SILVERWARE_1 = "set_table_menu_click_item_silverware_1";
            public const string GAME_DROP_MEAT = "game_drop_meat";
            public const string GAME_TUTORIAL_APPEARS = "game_tutorial_appears";
        }

        /// <summary>
        /// Music keys; the single value mainMusic is camelCase, unlike the mostly lower-case
        /// snake_case sound-effect values.
        /// </summary>
        public static class Music
        {
            public const string MAINMUSIC = "mainMusic";
        }
    }
}
