using UnityEngine;


/// <summary>
/// 保存的数据结构
/// </summary>
public class PersonData
{
    /// <summary>
    /// 当前解锁到第几章
    /// </summary>
    public const string maxJsonId = "ZTSSXS10maxJsonId";
	/// <summary>
	/// 当前解锁到第几大关
	/// </summary>
    public const string maxStageId = "ZTSSXS10maxStageId";
	/// <summary>
	/// 当前解锁道第几小关
	/// </summary>
    public const string maxSectionId = "ZTSSXS10maxSectionId";
	/// <summary>
	/// 当前选择的第几章
	/// </summary>
    public const string CurrentJsonId = "ZTSSXS10JsonId";
	/// <summary>
	/// 当前选择的第几大关
	/// </summary>
    public const string CurrentStageId = "ZTSSXS10StageId";
	/// <summary>
	/// 当前选择的第几小关
	/// </summary>
    public const string CurrentSectionId = "ZTSSXS10SectionId";

	/// <summary>
	/// 0 为未购买，1为购买，购买了所有章节，不需要提示解锁章节
	/// </summary>
    public const string isBuy = "ZTSSXS10isBuy";
	/// <summary>
	/// 评论
	/// </summary>
	public const string isShow = "ZTSSXS10isShow";

    public const string lastMaxStageId = "ZTSSXS10astMaxStageId";
    public const string lastMaxSectionId = "ZTSSXS10lastMaxSectionId";

    /// <summary>
    /// Unlike the keys above, these two carry no prefix.
    /// </summary>
    public const string Over = "Over";
    public const string First = "First";
}
