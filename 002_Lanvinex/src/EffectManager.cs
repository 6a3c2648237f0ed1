/// <summary>
/// The effect manager that Global names (Global.EffectMng); nothing in the game calls a member of it.
/// </summary>
public class EffectManager
{
}
