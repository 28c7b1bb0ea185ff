/*
 * Declares two human id constants and a state machine carrying untyped user info.
 */
using EducationAnimation;

public class HumanId
{
    public const int Foreman = 1;
    public const int NPC = 2;
}

public class HumanData : StateMachine
{
    public object userInfo { get; set; }
}
