/// <summary>
/// Holds the step open until the game switches into the watched state, puzzle or gameplay; a switch
/// into the other state is ignored.
/// </summary>
public class ModeRequirementTC : TutorialComponent {
	
	private BaseBehaviour.State stateToWatch;
	
	public ModeRequirementTC(TutorialStep step, BaseBehaviour.State state) : base(step)
	{
		stateToWatch = state;
	}
	
	public override void EnterStep()
	{}
	
	public override void UpdateStep()
	{}
	
	public override void OnSwitchToPuzzle()
	{
		if (stateToWatch == BaseBehaviour.State.Puzzle)
		{
			isDone = true;
		}
	}
	
	public override void OnSwitchToGameplay()
	{
		if (stateToWatch == BaseBehaviour.State.Gameplay)
		{
			isDone = true;
		}
	}
}
