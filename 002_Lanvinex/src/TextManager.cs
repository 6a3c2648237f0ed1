using System;

/// <summary>
/// テキスト管理
/// </summary>
public class TextManager
{
    /// <summary>
	/// 改行記号の変換
	/// </summary>
	public string ReplaceNewLine(string text)
    {
        return text.Replace ("\\n", "\n").Replace("¥n", "\n");
    }
}
