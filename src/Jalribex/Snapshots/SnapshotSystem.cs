/*
 * Scene singleton that hands out pooled SnapshotRenderer copies of a template, spawned under its
 * own transform. Renderer lazily keeps one shared renderer, while Acquire and Release give callers
 * their own renderer. Release closes any open stream before despawning.
 */
using Pelsara.Pooling;
using Pelsara.Jalribex.General;
using UnityEngine;

namespace Pelsara.Jalribex.Snapshots
{
    public sealed class SnapshotSystem : SingletonBehaviour<SnapshotSystem>
    {
        [SerializeField] private SnapshotRenderer template;

        protected override void Awake()
        {
            template.gameObject.SetActive(false);
            base.Awake();
        }
        
        private SnapshotRenderer defaultRenderer;

        public static ISingletonSnapshotRenderer Renderer
        {
            get { return Instance.GetRenderer(); }
        }

        private SnapshotRenderer GetRenderer()
        {
            // Unity's null check also catches a destroyed renderer, which is then replaced.
            if (defaultRenderer == null)
                defaultRenderer = (SnapshotRenderer)Acquire();
            return defaultRenderer;
        }

        public static IRendererInstance Acquire()
        {
            return SimplePool.Spawn(Instance.template, Instance.transform);
        }

        public static void Release(IRendererInstance renderer)
        {
            if (renderer.IsStreaming)
                renderer.CloseStream();
            // The cast throws for any IRendererInstance that is not a SnapshotRenderer.
            SimplePool.Despawn((SnapshotRenderer)renderer);
        }
    }
}
