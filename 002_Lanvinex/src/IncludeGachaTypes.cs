/*
 * Bit flags choosing which of gacha, sugoroku and item packs to include.
 */
using System;


public partial class Constant
{
    [Flags]
    public enum IncludeGachaTypes
    {
        // ガチャ
        Gacha = 1 << 0,

        // すごろく
        Sugoroku = 1 << 1,

        // アイテムパック
        ItemPack = 1 << 2,
    }
}
