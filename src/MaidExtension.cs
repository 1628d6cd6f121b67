/*
 * Provides static lookup tables for maid natures and growth, plus extension methods that read
 * natures. GetNatureFactor looks up matchup factors, and GetNatureSpriteName maps a nature to a
 * sprite.
 */
using UnityEngine;

/// <summary>
/// Maid extension 内含边个主动克制边个主性的处理规则 
/// </summary>
public static class MaidExtension
{
	public static float NFX = 0.5f;

	/// <summary>
	/// The row is myNature and the column is targetNature. Each nature gets NFX against the next
	/// one, -NFX against the previous one and 0 against itself. The values are copied from NFX at
	/// class initialization, so changing NFX later leaves the table unchanged.
	/// </summary>
	public static float[][] s_natureFactors = new float[][] {
		new float[]{  0, NFX, -NFX},
		new float[]{-NFX,   0,  NFX},
		new float[]{ NFX,-NFX,    0}
	};
    
	/// <summary>
	/// In rows 1 to 6, the bits of the row index, highest first, mark the Early slots. For example,
	/// row 5 is binary 101, giving Early, Average, Early.
	/// </summary>
	public static E_MaidGrowth[][] s_growthTypes = new E_MaidGrowth[][] {
		new E_MaidGrowth[]{E_MaidGrowth.Average,E_MaidGrowth.Average,E_MaidGrowth.Average},
		new E_MaidGrowth[]{E_MaidGrowth.Average,E_MaidGrowth.Average,E_MaidGrowth.Early},
		new E_MaidGrowth[]{E_MaidGrowth.Average,E_MaidGrowth.Early,E_MaidGrowth.Average},
		new E_MaidGrowth[]{E_MaidGrowth.Average,E_MaidGrowth.Early,E_MaidGrowth.Early},
		new E_MaidGrowth[]{E_MaidGrowth.Early,E_MaidGrowth.Average,E_MaidGrowth.Average},
		new E_MaidGrowth[]{E_MaidGrowth.Early,E_MaidGrowth.Average,E_MaidGrowth.Early},
		new E_MaidGrowth[]{E_MaidGrowth.Early,E_MaidGrowth.Early,E_MaidGrowth.Average},
		new E_MaidGrowth[3],
		new E_MaidGrowth[]{E_MaidGrowth.Average,E_MaidGrowth.Average,E_MaidGrowth.Late},
		new E_MaidGrowth[]{E_MaidGrowth.Average,E_MaidGrowth.Late,E_MaidGrowth.Average},
		new E_MaidGrowth[]{E_MaidGrowth.Average,E_MaidGrowth.Late,E_MaidGrowth.Late},
		new E_MaidGrowth[]{E_MaidGrowth.Late,E_MaidGrowth.Average,E_MaidGrowth.Average},
		new E_MaidGrowth[]{E_MaidGrowth.Late,E_MaidGrowth.Late,E_MaidGrowth.Average},
		new E_MaidGrowth[]{E_MaidGrowth.Late,E_MaidGrowth.Average,E_MaidGrowth.Late},
		new E_MaidGrowth[]{E_MaidGrowth.Late,E_MaidGrowth.Late,E_MaidGrowth.Late},
	};

	public static float GetNatureFactor(this E_MaidNature myNature, E_MaidNature targetNature)
	{
		// Both enums are cast to int and used as indices. Indices 0 and 1 give 0.5, while 1 and 0
		// give -0.5. A value outside 0 to 2 throws IndexOutOfRangeException.
		return MaidExtension.s_natureFactors[(int)myNature][(int)targetNature];
	}

	// 为兼容性添加，英文拼写写死 img_element_Vapour
	public static string GetNatureSpriteName(this E_MaidNature nature)
	{
		if (nature == E_MaidNature.Solid)
		{
			return "img_element_solid";
		}
		else if (nature == E_MaidNature.Liquid)
		{
			return "img_element_liquid";
		}
		else if (nature == E_MaidNature.Gas)
		{
			return "img_element_Vapour";
		}
		else
		{
			// Any nature other than Solid, Liquid or Gas gets the shared all-elements sprite.
			return "img_element_all";
		}
	}
}
