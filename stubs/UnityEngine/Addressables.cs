// Stand-in for the Unity engine (headless): the Addressables package. Keys are asset paths read by
// the JSON asset loader (AssetLoader.cs); handles complete a couple of frames later. Scenes are not
// files: SceneInstance.ActivateAsync hands the scene path to EngineHost.SceneLoadedHook.
using System;
using System.Collections;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.ResourceManagement.ResourceProviders;
using UnityEngine.SceneManagement;

namespace UnityEngine.ResourceManagement.AsyncOperations
{
    public enum AsyncOperationStatus
    {
        None = 0,
        Succeeded = 1,
        Failed = 2
    }

    internal sealed class HandleOp<T>
    {
        public bool Done;
        public T Result;
        public AsyncOperationStatus Status;

        public void Finish(T result, AsyncOperationStatus status)
        {
            Result = result;
            Status = status;
            Done = true;
        }
    }

    public struct AsyncOperationHandle<TObject> : IEnumerator
    {
        internal readonly HandleOp<TObject> _op;

        internal AsyncOperationHandle(HandleOp<TObject> op) { _op = op; }

        public bool IsDone { get { return _op != null && _op.Done; } }
        public TObject Result { get { return _op == null ? default(TObject) : _op.Result; } }
        public AsyncOperationStatus Status { get { return _op == null ? AsyncOperationStatus.None : _op.Status; } }

        object IEnumerator.Current { get { return null; } }
        bool IEnumerator.MoveNext() { return !IsDone; }
        void IEnumerator.Reset() { }
    }
}

namespace UnityEngine.ResourceManagement.ResourceProviders
{
    public struct SceneInstance
    {
        internal string _key;
        internal LoadSceneMode _mode;

        /// <summary>Activates the loaded scene at the start of the next frame (see SceneManager).</summary>
        public AsyncOperation ActivateAsync()
        {
            AsyncOperation op = new AsyncOperation();
            string key = _key;
            LoadSceneMode mode = _mode;
            AsyncOps.Schedule(1, () => { SceneManager.Activate(key, mode); op.Finish(); });
            return op;
        }
    }
}

namespace UnityEngine.AddressableAssets
{
    public static class Addressables
    {
        private const int Frames = 2;

        public static AsyncOperationHandle<TObject> LoadAssetAsync<TObject>(object key)
        {
            HandleOp<TObject> op = new HandleOp<TObject>();
            string k = key as string;
            AsyncOps.Schedule(Frames, () =>
            {
                Exception error = null;
                object r = null;
                try { r = AssetLoader.As(AssetLoader.Load(k), typeof(TObject)); }
                catch (Exception e) { error = e; }
                if (r == null)
                {
                    Exception ex = error ?? new InvalidOperationException("Addressables: no asset '" + k + "' of type " + typeof(TObject).Name);
                    Debug.LogError(ex.Message);
                    op.Finish(default(TObject), AsyncOperationStatus.Failed);
                }
                else op.Finish((TObject)r, AsyncOperationStatus.Succeeded);
            });
            return new AsyncOperationHandle<TObject>(op);
        }

        public static AsyncOperationHandle<GameObject> InstantiateAsync(object key, Transform parent)
        {
            HandleOp<GameObject> op = new HandleOp<GameObject>();
            string k = key as string;
            AsyncOps.Schedule(Frames, () =>
            {
                GameObject template = null;
                Exception error = null;
                try { template = AssetLoader.Load(k) as GameObject; }
                catch (Exception e) { error = e; }
                if (template == null)
                {
                    Exception ex = error ?? new InvalidOperationException("Addressables: no prefab '" + k + "'");
                    Debug.LogError(ex.Message);
                    op.Finish(null, AsyncOperationStatus.Failed);
                    return;
                }
                Transform p = Object.IsDead(parent) ? null : parent;
                GameObject go = Object.Instantiate(template, p);
                op.Finish(go, AsyncOperationStatus.Succeeded);
            });
            return new AsyncOperationHandle<GameObject>(op);
        }

        /// <summary>Destroys an instance that InstantiateAsync made; there is no bundle to unload.</summary>
        public static bool ReleaseInstance(GameObject instance)
        {
            // This stub destroys any object it is given and always returns true; the real
            // Addressables returns false for an object that it did not instantiate.
            Object.Destroy(instance);
            return true;
        }

        /// <summary>
        /// activateOnLoad and priority are ignored in this stub: the scene becomes active only when
        /// ActivateAsync is called on the result, whereas the real Addressables activates it on
        /// load when activateOnLoad is true.
        /// </summary>
        public static AsyncOperationHandle<SceneInstance> LoadSceneAsync(object key, LoadSceneMode loadMode = LoadSceneMode.Single, bool activateOnLoad = true, int priority = 100)
        {
            HandleOp<SceneInstance> op = new HandleOp<SceneInstance>();
            SceneInstance si = new SceneInstance { _key = key as string, _mode = loadMode };
            AsyncOps.Schedule(Frames + 1, () => op.Finish(si, AsyncOperationStatus.Succeeded));
            return new AsyncOperationHandle<SceneInstance>(op);
        }
    }
}
