/*
 * Stores a player's signature and three short spell texts for serialization, and supplies
 * localized defaults for any that are empty.
 */
using System;
using ProtoBuf;
using CodeTitans.JSon;

[ProtoContract, JSonSerializable]	public class PlayerDetails
{
	[ProtoMember(2), JSonMember]	public string signature;
	/// <summary>
	/// The serialized form is always three parts joined by two tabs, so {"a","","c"} becomes
	/// "a\t\tc". Entries beyond the array's length count as empty.
	/// </summary>
	[ProtoMember(1), JSonMember]	public string tsukkomi {
										get
										{
											string spell = string.Empty;
											for (int i = 0; i < 3; ++i)
											{
												if (i > 0)
												{
													spell += "\t";
												}
												if (i < m_spells.Length)
												{
													spell += m_spells[i];
												}
											}
											return spell;
										}
										set
										{
											// Tab-separated parts beyond the third are dropped and
											// missing parts become empty strings. A null value
											// makes Split throw.
											m_spells = new string[3];
											var spells = value.Split('\t');
											for (int i = 0; i < 3; ++i)
											{
												if (spells != null && i < spells.Length)
												{
													m_spells[i] = spells[i];
												}
												else
												{
													m_spells[i] = string.Empty;
												}
											}
										}
									}


	/// <summary>
	/// Builds a new array on every read; an empty entry i falls back to the localization key
	/// "PINFO_DefaultSpell" followed by i.
	/// </summary>
	public string[] Spells	{
								get
								{
									string[] localSpells = new string[3];
									for (int i = 0; i < 3; ++i)
									{
										localSpells[i] = string.IsNullOrEmpty(m_spells[i]) ? Localization.instance.Get("PINFO_DefaultSpell" + i) : m_spells[i];
									}
									return localSpells;
								}
							}

	public string Signature {
								get { return string.IsNullOrEmpty(signature) ? Localization.instance.Get("PINFO_DefaultSignature") : signature; }
								set { signature = value; }
							}

	public string[] m_spells = new string[3];

	public PlayerDetails()
	{
	}
}
