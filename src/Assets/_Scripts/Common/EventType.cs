/// <summary>
/// 事件码
/// </summary>
public enum EventType
{
}
