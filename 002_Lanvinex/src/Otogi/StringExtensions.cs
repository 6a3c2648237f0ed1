/*
 * String helpers for UI text: one turns escaped newline markers, in both backslash and yen-sign
 * form, into real line breaks; the other joins strings with a separator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity.Collections;
using UniRx;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Otogi
{
    public static class StringExtensions
    {
        public static string ReplaceUnityTextNewReline(this string text)
        {
            return text.Replace("\\n", "\n").Replace("¥n", "\n");
        }

        public static string JoinString(this IEnumerable<string> source, string separator)
            => string.Join(separator, source);
    }
}
