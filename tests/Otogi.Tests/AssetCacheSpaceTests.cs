using UnityEngine;
using Xunit;

namespace Otogi.Tests
{
    // SoundPlayer's clip cache: past its size it drops the least recently used item.
    public class AssetCacheSpaceTests
    {
        [Fact]
        public void EvictsTheLeastRecentlyUsed()
        {
            // Room for two clips: the third registration has to evict one, and which one depends
            // on use order.
            var cache = new AssetCacheSpace<AudioClip>(2);
            cache.RegisterItem("a", new AudioClip());
            cache.RegisterItem("b", new AudioClip());
            cache.GetItem("a");                          // a is used again: b is now the oldest
            // With a and b registered, c is the third, so the least recently used of them goes.
            cache.RegisterItem("c", new AudioClip());
            Assert.Equal((true, false, true), (cache.HasItem("a"), cache.HasItem("b"), cache.HasItem("c")));

            cache.GetItem("a", pickUp: false);           // a look without pick-up leaves a the oldest
            cache.RegisterItem("d", new AudioClip());
            Assert.Equal((false, true, true), (cache.HasItem("a"), cache.HasItem("c"), cache.HasItem("d")));
        }
    }
}
