using UnityEngine;

/// <summary>
/// Sliced sprite that always reports the tiled sprite type.
/// </summary>

[ExecuteInEditMode]
public class UITiledSprite : UISlicedSprite
{
	/// <summary>
	/// Always reports Tiled, whatever type the sliced base has set.
	/// </summary>
	public override Type type
	{
		get
		{
			return Type.Tiled;
		}
	}
}
