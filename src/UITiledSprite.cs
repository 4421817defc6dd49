using UnityEngine;
 
/// <summary>
/// Like a UISlicedSprite, but handles the case when it's larger than the source sprite (meaning it gets tiled).
/// </summary>
[ExecuteInEditMode]
public class UITiledSprite : UISlicedSprite
{
    /// <summary>
    /// Always reports Tiled, so NGUI repeats the sprite rather than stretching it.
    /// </summary>
    public override UISprite.Type type { get { return Type.Tiled; } }
}
