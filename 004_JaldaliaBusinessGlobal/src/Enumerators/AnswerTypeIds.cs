/*
 * Names the six answer input kinds by number, 1 to 6 without gaps.
 */
namespace Jaldalia.Business.Global.Enumerators {

	#region AnswerTypeIds

	public enum AnswerTypeIds {
		YesNo = 1,
		YesNoWithText = 2,
		TextOnlyMultiLine = 3,
		TextOnlySingleLine = 4,
		Slider = 5,
		TextSingleLineNumeric = 6
	}

	#endregion

}
