/*
 * Numbers eleven supported display languages from 1 to 11. No member has the value 0, so a
 * default-initialised value matches none of them.
 */
namespace AutoLocalization{

	public enum AvailableLanguage {
		English = 1,
		Japanese = 2,
		ChineseSimplified = 3,
		ChineseTraditional = 4,
		Korean = 5,
		Spanish = 6,
		German = 7,
		French = 8,
		Russian = 9,
		Italian = 10,
		Portuguese = 11,
	}
}
