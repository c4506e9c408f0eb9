/*
 * Does nothing and never completes, since isDone keeps its false default.
 */
using UnityEngine;

public class TemplateTC : TutorialComponent
{
	public TemplateTC(TutorialStep step) : base(step)
	{
	}

	public override void EnterStep ()
	{
	}

	public override void UpdateStep ()
	{
	}
}
