using System.Linq;

namespace Config
{
	public static class Global
	{
		/// <summary>
		/// The highest level of the alchemy level table.
		/// </summary>
		public static int ALCHEMY_LEVEL_MAX
		{
			get { return StaticConfigure.ins.alchemyExp.Max(x => x.Level); }
		}
	}
}

namespace Apollo
{
	/// <summary>
	/// Tables that the game reads through one shared provider.
	/// </summary>
	public class DataCenter
	{
		/// <summary>
		/// The alchemy level table of the loaded configuration.
		/// </summary>
		public AlchemyLevelNeedExp[] AlchemyLevelNeedExp
		{
			get { return StaticConfigure.ins.alchemyExp; }
		}
	}
}
