/// <summary>
/// Lists the ways sub-items can be picked, with explicit integer codes from 0 to 8.
/// </summary>
public enum AudioPickSubItemMode{
		Disabled = 0,
		Random = 1,
		RandomNotSameTwice = 2,
		Sequence = 3,
		SequenceWithRandomStart = 4,
		AllSimultaneously = 5,
		TwoSimultaneously = 6,
		StartLoopSequenceWithFirst = 7,
		RandomNotSameTwiceOddsEvens = 8
}
