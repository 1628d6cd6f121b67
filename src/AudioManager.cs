/// <summary>
/// Music and sound. There is no audio device here: the track asked for is recorded and logged.
/// </summary>
public class AudioManager : MonoSingleton<AudioManager>
{
	public string m_curBGM;

	public void PlayBGM(string name)
	{
		if (m_curBGM != name)
		{
			m_curBGM = name;
			Debug.Log("AudioManager: BGM " + name);
		}
	}
}
