/// <summary>
/// Enums for account kinds, gender, report mode and task kinds; explicit values fix each member's
/// integer, with DC_Type1 through DC_Type10 mapped to 6 through 15.
/// </summary>
public enum DCAccountType
{
	DC_Anonymous = 0,
	DC_Registered = 1,
	DC_SianWeibo = 2,
	DC_QQ = 3,
	DC_TencentWeibo = 4,
	DC_ND91 = 5,
	DC_Type1 = 6,
	DC_Type2 = 7,
	DC_Type3 = 8,
	DC_Type4 = 9,
	DC_Type5 = 10,
	DC_Type6 = 11,
	DC_Type7 = 12,
	DC_Type8 = 13,
	DC_Type9 = 14,
	DC_Type10 = 15,
}

public enum DCGender
{
	DC_UNKNOWN = 0,
	DC_MALE = 1,
	DC_FEMALE = 2,
}

public enum DCReportMode
{
	/// <summary>
	/// Numbering starts at 1, so 0 is not a named report mode.
	/// </summary>
	DC_DEFAULT = 1,
	DC_AFTER_LOGIN = 2,
}

public enum DCTaskType
{
	DC_GuideLine = 1,
	DC_MainLine = 2,
	DC_BranchLine = 3,
	DC_Daily = 4,
	DC_Activity = 5,
	DC_Other = 6,
}
