/*
 * Loads the tutorial command list from a JSON text resource when the singleton wakes, and finds
 * commands by id.
 */
using UnityEngine;
using System.Collections.Generic;

public class TutorialLib : MonoSingleton<TutorialLib>
{
    public bool m_extendListView = false;
    public List<TutorialCommand> m_tutorialList = new List<TutorialCommand>();

    // The list ships as the data resource TutorialLib.
    void Awake()
    {
        TextAsset list = Resources.Load("TutorialLib") as TextAsset;
        if (list != null)
        {
            m_tutorialList.AddRange(list.text.FromJSonString<TutorialCommand[]>());
        }
    }

    public TutorialCommand Find(string id)
    {
        // Returns the first command with this id, or null when none matches or the resource was
        // missing.
        return m_tutorialList.Find(x => x.m_data.m_id == id);
    }
}
