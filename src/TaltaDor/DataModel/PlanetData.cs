/*
 * Adds display helpers to Planet that derive translation keys and sprite and atlas locations from
 * PlanetId, PlanetAsset and SpriteName.
 */
using TaltaDor.Configs;
using TaltaDor.DataModel;
using UnityEngine;

namespace TaltaDor.DataModel
{
	public partial class Planet
	{
		#region PlanetData methods

		public string Name
		{
			// The key is built as "planet_" + id + "_name", e.g. "planet_mars_name".
			get { return PerSceneSingleton<TranslateScene>.Instance.Get("planet_"+PlanetId+"_name"); }
		}

		public string Description
		{
			get { return PerSceneSingleton<TranslateScene>.Instance.Get("planet_"+PlanetId+"_description"); }
		}

		public string IconSprite
		{
			// PlanetId "mars" with no SpriteName gives "planet_mars".
			get { return SpriteName != null ? SpriteName : "planet_" + PlanetId; }
		}

		public string IconAtlas
		{
			get { return "Assets/Asset Bundles/Events/" + PlanetAsset + "/" + PlanetAsset + " Planets Atlas.prefab"; }
		}

		#endregion
	}
}
