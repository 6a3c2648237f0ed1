/*
 * Maps each SpriteTypes value to an inspector-assigned UnitTextureData that holds four directional
 * sprite arrays. The character units and the door and light objects share that same data shape.
 * GetUnitTextureData is a plain switch lookup and returns null for any value without a case, so
 * callers must handle null.
 */
using Assets.Scripts.GameVisualization;
using System;
using UnityEngine;


/// <summary>
/// Serializable so that Unity shows and saves its four arrays as nested inspector fields, one array
/// per facing direction.
/// </summary>
[Serializable]
public class UnitTextureData
{
    public Sprite[] UpImages;
    public Sprite[] DownImages;
    public Sprite[] LeftImages;
    public Sprite[] RightImages;
}

public class TextureManager : MonoBehaviour
{
    [Header("Unit")]
    [SerializeField]
    UnitTextureData vermelioUnitTextureData;
    [SerializeField]
    UnitTextureData dorothyUnitTextureData;
    [SerializeField]
    UnitTextureData humanUnitTextureData;
    [SerializeField]
    UnitTextureData oldManUnitTextureData;
    [SerializeField]
    UnitTextureData acornUnitTextureData;
    [SerializeField]
    UnitTextureData fantineUnitTextureData;
    [SerializeField]
    UnitTextureData cosetteRedUnitTextureData;
    [SerializeField]
    UnitTextureData cosetteBlueUnitTextureData;
    [SerializeField]
    UnitTextureData cosetteGreenUnitTextureData;
    [SerializeField]
    UnitTextureData cosettePurpleUnitTextureData;
    [Header("Object")]
    [SerializeField]
    UnitTextureData doorObjectTextureData;
    [SerializeField]
    UnitTextureData lightObjectTextureData;

    /// <summary>
    /// Returns the field's own reference, so any change made through the result alters the data
    /// this manager holds.
    /// </summary>
    public UnitTextureData GetUnitTextureData(SpriteTypes type)
    {

        switch (type)
        {
            case SpriteTypes.Vermelio:
                return vermelioUnitTextureData;

            case SpriteTypes.Dorothy:
                return dorothyUnitTextureData;
                
            case SpriteTypes.Human:
                return humanUnitTextureData;

            case SpriteTypes.OldMan:
                return oldManUnitTextureData;
                
            case SpriteTypes.Acorn:
                return acornUnitTextureData;

            case SpriteTypes.Fantine:
                return fantineUnitTextureData;

            case SpriteTypes.CosetteRed:
                return cosetteRedUnitTextureData;

            case SpriteTypes.CosetteBlue:
                return cosetteBlueUnitTextureData;

            case SpriteTypes.CosetteGreen:
                return cosetteGreenUnitTextureData;

            case SpriteTypes.CosettePurple:
                return cosettePurpleUnitTextureData;

            case SpriteTypes.Door:
                return doorObjectTextureData;

            case SpriteTypes.Light:
                return lightObjectTextureData;
            
            // Any other value, including an integer cast outside the enum, returns null.
            default: 
                return null;
        }
    }
}
