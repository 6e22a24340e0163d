/*
 * Chooses between a basic and a complex tweak mode, valued 0 and 1.
 */
namespace UnityStandardAssets.ImageEffects
{
    public enum TweakMode34
    {
        Basic = 0,
        Complex = 1,
    }
}
