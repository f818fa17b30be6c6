/*
 * Defines the enumerations used across the Xft namespace. No member sets an explicit value, so
 * each member's integer is its zero-based position, and inserting or reordering members shifts the
 * integers behind every later member.
 */
using UnityEngine;

namespace Xft
{
    /// <summary>
    /// None is 0, so a UVTYPE field left at its default value reads as None.
    /// </summary>
    public enum UVTYPE
    {
        None,
        TextureSheetAnimation,
        Scroll,

    }
    public enum STYPE
    {
        BILLBOARD,
        BILLBOARD_SELF,
        XZ,
    }
    public enum RSTYPE
    {
        NONE,
        SIMPLE,
        CURVE,
    }
    public enum ORIPOINT
    {
        CENTER,
        LEFT_UP,
        LEFT_BOTTOM,
        RIGHT_BOTTOM,
        RIGHT_UP,
        BOTTOM_CENTER,
        TOP_CENTER,
        LEFT_CENTER,
        RIGHT_CENTER,
    }
    public enum MAGTYPE
    {
        Fixed,
        Curve,
    }

    public enum RENDER_TYPE
    {
        Sprite,
        RibbonTrail,
        Cone,
        CustomMesh,
    }
    /// <summary>
    /// Members count from POINT at 0 to Mesh at 5.
    /// </summary>
    public enum EMITTYPE
    {
        POINT,
        BOX,
        SPHERE,
        CIRCLE,
        LINE,
        Mesh,
    }
    public enum EEmitWay
    {
        ByRate,
        ByDistance,
        ByCurve,
    }
    public enum STRETCH_TYPE
    {
        Vertical,
        Horizontal,
    }

    public enum GAFTTYPE
    {
        Planar,
        Spherical,
    }
    public enum MESHEMIT_TYPE
    {
        ByVertex,
        ByTriangle,

    }
}
