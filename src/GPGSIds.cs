/// <summary>
/// Collects the identifiers for thirty-three achievements and one leaderboard as string constants,
/// so call sites use a named member rather than a raw identifier string.
/// </summary>
public static class GPGSIds {

	/// <summary>
	/// Names follow an achievement_ or leaderboard_ prefix plus a snake-case title, and the order
	/// of the members has no meaning; because they are const, changed values reach other assemblies
	/// only after those are rebuilt.
	/// </summary>
	public const string achievement_sweet_tooth = "YOUR_ACHIEVEMENT_SWEET_TOOTH_ID";
	public const string achievement_american_chef = "YOUR_ACHIEVEMENT_AMERICAN_CHEF_ID";
	public const string achievement_is_a_friend_indeed = "YOUR_ACHIEVEMENT_IS_A_FRIEND_INDEED_ID";
	public const string achievement_french_chef = "YOUR_ACHIEVEMENT_FRENCH_CHEF_ID";
	public const string achievement_le_frenchie = "YOUR_ACHIEVEMENT_LE_FRENCHIE_ID";
	public const string achievement_party_party = "YOUR_ACHIEVEMENT_PARTY_PARTY_ID";
	public const string achievement_diner_style = "YOUR_ACHIEVEMENT_DINER_STYLE_ID";
	public const string achievement_smoothie_criminal = "YOUR_ACHIEVEMENT_SMOOTHIE_CRIMINAL_ID";
	public const string achievement_blender_fender = "YOUR_ACHIEVEMENT_BLENDER_FENDER_ID";
	public const string achievement_party_party_party = "YOUR_ACHIEVEMENT_PARTY_PARTY_PARTY_ID";
	public const string achievement_indian_chef = "YOUR_ACHIEVEMENT_INDIAN_CHEF_ID";
	public const string achievement_italian_chef = "YOUR_ACHIEVEMENT_ITALIAN_CHEF_ID";
	public const string achievement_soup_chef = "YOUR_ACHIEVEMENT_SOUP_CHEF_ID";
	public const string achievement_so_social = "YOUR_ACHIEVEMENT_SO_SOCIAL_ID";
	public const string achievement_what_challenge = "YOUR_ACHIEVEMENT_WHAT_CHALLENGE_ID";
	public const string achievement_cook_much = "YOUR_ACHIEVEMENT_COOK_MUCH_ID";
	public const string achievement_halfway_there = "YOUR_ACHIEVEMENT_HALFWAY_THERE_ID";
	public const string achievement_little_bombay = "YOUR_ACHIEVEMENT_LITTLE_BOMBAY_ID";
	public const string achievement_a_friend_in_need = "YOUR_ACHIEVEMENT_A_FRIEND_IN_NEED_ID";
	public const string achievement_sensei = "YOUR_ACHIEVEMENT_SENSEI_ID";
	public const string achievement_japanese_chef = "YOUR_ACHIEVEMENT_JAPANESE_CHEF_ID";
	public const string achievement_oh_that_challenge = "YOUR_ACHIEVEMENT_OH_THAT_CHALLENGE_ID";
	public const string achievement_cake_it_or_fake_it = "YOUR_ACHIEVEMENT_CAKE_IT_OR_FAKE_IT_ID";
	public const string achievement_humble_beginnings = "YOUR_ACHIEVEMENT_HUMBLE_BEGINNINGS_ID";
	/// <summary>
	/// achievement_party, achievement_party_party, achievement_party_party_party and
	/// achievement_party_party_party_party are four separate constants with four separate
	/// identifiers.
	/// </summary>
	public const string achievement_party = "YOUR_ACHIEVEMENT_PARTY_ID";
	public const string achievement_dessert_chef = "YOUR_ACHIEVEMENT_DESSERT_CHEF_ID";
	public const string achievement_pastry_chef = "YOUR_ACHIEVEMENT_PASTRY_CHEF_ID";
	public const string achievement_now_you_got_it = "YOUR_ACHIEVEMENT_NOW_YOU_GOT_IT_ID";
	public const string achievement_smoothie_chef = "YOUR_ACHIEVEMENT_SMOOTHIE_CHEF_ID";
	public const string achievement_farmer_friend = "YOUR_ACHIEVEMENT_FARMER_FRIEND_ID";
	public const string achievement_party_party_party_party = "YOUR_ACHIEVEMENT_PARTY_PARTY_PARTY_PARTY_ID";
	public const string achievement_italian_mamma = "YOUR_ACHIEVEMENT_ITALIAN_MAMMA_ID";
	/// <summary>
	/// The only leaderboard entry, placed between achievements.
	/// </summary>
	public const string leaderboard_dishes_cooked = "YOUR_LEADERBOARD_DISHES_COOKED_ID";
	/// <summary>
	/// Distinct from achievement_what_challenge and achievement_oh_that_challenge.
	/// </summary>
	public const string achievement_challenge = "YOUR_ACHIEVEMENT_CHALLENGE_ID";

}
