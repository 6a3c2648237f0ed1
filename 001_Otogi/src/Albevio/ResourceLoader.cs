/*
 * Loads assets from Resources asynchronously through a lazily created scene singleton. LoadAsync
 * returns an Operation at once and starts a coroutine that copies the request's progress into it
 * each frame, then stores the asset, marks it done and calls the optional callback.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Albevio
{
    public class ResourceLoader : MonoBehaviour
    {
        private static ResourceLoader instance;
        public static ResourceLoader Instance
        {
            get
            {
                // シーン上に生成
                if (null == instance)
                {
                    // AddComponent runs Awake immediately, so instance is already set when the
                    // getter returns.
                    GameObject obj = new GameObject("ResourceLoader");
                    obj.AddComponent<ResourceLoader>();
                }
                return instance;
            }
        }

        /// <summary>
        /// 非同期でAssetをロードするStartCoroutineをラップしてOperationクラスを返すだけ。
        /// </summary>
        public Operation LoadAsync<AssetType>(string path, Action<UnityEngine.Object> callback = null) where AssetType : UnityEngine.Object
        {
            Operation op = new Operation();
            StartCoroutine(this.LoadCoroutine(path, typeof(AssetType), op, callback));
            return op;
        }


        private IEnumerator LoadCoroutine(string path, Type assetType, Operation op, Action<UnityEngine.Object> callback)
        {
            // Skips one frame before starting the request, so IsDone stays false at least until
            // the next frame.
            yield return null;
            ResourceRequest request = Resources.LoadAsync(path, assetType);
            while (request.isDone == false)
            {
                op.UpdateProgress(request.progress);
                yield return null;
            }
            // The loop exits without a last update, so the final progress is copied here.
            op.UpdateProgress(request.progress);
            // Runs before the callback, so the callback already sees IsDone true and Asset set.
            op.Done(request.asset);
            if (callback != null)
            {
                callback(request.asset);
            }
        }

        void Awake()
        {
            // Each newly awakened ResourceLoader replaces the stored reference.
            instance = this;
        }

        public class Operation
        {

            public float Progress { get; private set; }

            public bool IsDone { get; private set; }

            public UnityEngine.Object Asset { get; private set; }

            public Operation()
            {
                Progress = 0f;
                IsDone = false;
                Asset = null;
            }

            public void UpdateProgress(float progress)
            {
                Progress = progress;
            }

            public void Done(UnityEngine.Object asset)
            {
                Asset = asset;
                IsDone = true;
            }
        }


    }

}
