/// <summary>
/// Plays a dialogue section line by line: each tap shows the next line, and after the last the
/// callback runs.
/// </summary>
public class PlotDialogue
{
	private SectionContentConf[] m_lines = new SectionContentConf[0];
	private int m_index;
	private CMissionEngine.FinishEntityDelegate m_onDone;

	public string CurrentLine { get; private set; }

	public void Show(int sectionId, CMissionEngine.FinishEntityDelegate callback)
	{
		StaticConfigure conf = StaticConfigure.ins;
		m_lines = FindLines(sectionId, conf.sections, conf.sectionContents)
			?? FindLines(sectionId, conf.missionSectionsInfo, conf.missionSectionContents)
			?? FindLines(sectionId, conf.branchMissionSectionsInfo, conf.branchMissionSectionContents)
			?? new SectionContentConf[0];
		m_onDone = callback;
		m_index = -1;
		if (m_lines.Length == 0)
		{
			Debug.LogWarning("PlotDialogue: no lines in section " + sectionId);
		}
		OnTap();
	}

	/// <summary>The player's tap: the next line, or the end of the section.</summary>
	public void OnTap()
	{
		m_index++;
		if (m_index < m_lines.Length)
		{
			CurrentLine = m_lines[m_index].GetCententValue(PlayerInfoManager.ins.LocalPlayer.profile.career);
			Debug.Log("PlotDialogue: " + CurrentLine);
			return;
		}
		CurrentLine = null;
		CMissionEngine.FinishEntityDelegate done = m_onDone;
		m_onDone = null;
		if (done != null)
		{
			done();
		}
	}

	private static SectionContentConf[] FindLines(int sectionId, SectionInfoConf[] infos, SectionContentConf[] contents)
	{
		if (!infos.Exists(x => x.SectionId == sectionId))
		{
			return null;
		}
		SectionContentConf[] lines = contents.FindAll(x => x.SectionId == sectionId);
		System.Array.Sort(lines, (a, b) => a.ContentId - b.ContentId);
		return lines;
	}
}
