/// <summary>
/// 事件中心的回调委托
/// </summary>
public delegate void CallBack();
/// <summary>
/// Listeners of an event code that carries one argument use this form.
/// </summary>
public delegate void CallBack<T>(T arg);
