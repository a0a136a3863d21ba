/*
 * Forwards shares to NativeSocialShareManager, whose Instance must be set before any share.
 */
using System;
using UnityEngine;

namespace GallaTec
{
    /// <summary>
    /// Hands shares on to the native share sheet.
    /// </summary>
    public class ShareManager
    {
        static ShareManager instance;
        public static ShareManager Instance => instance ??= new ShareManager();
        public void Share(string text, Texture2D texture, Action<bool, string> done, string path)
        {
            // done is passed straight through, so it gets the share sheet's success flag and
            // message.
            NativeSocialShareManager.Instance.Share(text, path, done);
        }
        public void ShareText(string text, Action<bool, string> done)
        {
            // A null image path shares the text alone.
            NativeSocialShareManager.Instance.Share(text, null, done);
        }
    }
}
