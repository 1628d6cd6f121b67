/// <summary>
/// The side branches of the story.
/// </summary>
public class BranchEngine
{
	/// <summary>True when a branch's maid, form and item conditions are all met by the player.</summary>
	public bool HaveBranchToRun()
	{
		PlayerInfo player = PlayerInfoManager.ins.LocalPlayer;
		return StaticConfigure.ins.branchs.Exists(branch => CanBranchRun(branch, player));
	}

	private static bool CanBranchRun(BranchConfigure branch, PlayerInfo player)
	{
		int[] maidIDs = branch.MaidIDs;
		int[] maidForms = branch.MaidForms;
		for (int i = 0; i < maidIDs.Length; ++i)
		{
			if (!player.maidList.Exists(x => x.configid == maidIDs[i] && x.form >= maidForms[i]))
			{
				return false;
			}
		}
		return branch.condition_item <= 0 || player.GetItemCount(branch.condition_item) > 0;
	}
}
