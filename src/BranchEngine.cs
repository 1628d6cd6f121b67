/// <summary>
/// The side branches of the story.
/// </summary>
public class BranchEngine
{
	/// <summary>True when a branch's maid, form and item conditions are all met by the player.</summary>
	public bool HaveBranchToRun()
	{
		CMissionEngine engine = PlayerInfoManager.ins.MissionEngine;
		return StaticConfigure.ins.branchs.Exists(branch => CanBranchRun(branch, engine));
	}

	private static bool CanBranchRun(BranchConfigure branch, CMissionEngine engine)
	{
		int[] maidIDs = branch.MaidIDs;
		int[] maidForms = branch.MaidForms;
		for (int i = 0; i < maidIDs.Length; ++i)
		{
			if (!engine.CheckGotMaidWithForm(maidIDs[i], maidForms[i]))
			{
				return false;
			}
		}
		return branch.condition_item <= 0 || engine.CheckHaveItem(branch.condition_item);
	}
}
