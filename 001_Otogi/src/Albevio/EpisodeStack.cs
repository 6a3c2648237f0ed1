/*
 * Holds saved episode views as a last-in-first-out stack, along with one pending gift dialogue
 * argument and the last selected footer tab.
 */
using System.Collections.Generic;
using Otogi;

namespace Albevio
{
    public class EpisodeStack
    {
        Stack<EpisodeObject> stack = new Stack<EpisodeObject>();
        SendGiftWindow.Arguments args = null;
        public EpisodeStack()
        {

        }

        public EpisodeSceneFooter.FooterType FooterType { get; set; }

        /// <summary>
        /// スタックがあるかどうかを返す
        /// </summary>
        /// <returns></returns>
        public bool HasStack()
        {
            return stack.Count > 0;
        }

        public EpisodeObject Pop() => stack.Pop();
        public void Push(EpisodeObject obj) => stack.Push(obj);
        /// <summary>
        /// Empties only the saved views; FooterType and the gift slot keep their values.
        /// </summary>
        public void Clear() => stack.Clear();

        public bool HasGift()
        {
            return args != null;
        }

        /// <summary>
        /// Returns the held arguments and empties the slot, so a second call returns null.
        /// </summary>
        public SendGiftWindow.Arguments PopGift()
        {
            var obj = args;
            args = null;
            return obj;
        }
        /// <summary>
        /// Replaces any gift still held; only one is kept.
        /// </summary>
        public void PushGift(SendGiftWindow.Arguments obj) => args = obj;

        public void SetFooterType(EpisodeSceneFooter.FooterType footerType)
        {
            FooterType = footerType;
        }
    }
}
