/*
 * Builds a flat ring-arc mesh at runtime for a target bar and parents it under this object. The
 * arc spans goodFillPercentage of a full circle and is laid out as seven areas, symmetric about
 * its middle. Each area ends at a set texture U, so the texture's bands line up with the good,
 * great and perfect fractions. Generate stores the fractions, creates the mesh object on its first
 * call and rebuilds only when the inputs differ from the last build. A rebuild adds one starting
 * vertex pair, then calls BuildAreaMesh seven times in order, each call advancing shared fill, U
 * and segment cursors.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.Rolling
{
    public class CircularBar : MonoBehaviour
    {
        /// <summary>
        /// Resolution of a whole circle; the arc gets only its share, roughly segmentsFullCircle
        /// times goodFillPercentage quads.
        /// </summary>
        [SerializeField]
        [Tooltip("Segments for a full circle")]
        private int segmentsFullCircle = 50; 

        /// <summary>
        /// Distance from the centre to the middle of the band; the inner and outer edges lie
        /// barWidth/2 to either side.
        /// </summary>
        [SerializeField]
        private float radius = 10;
        
        [SerializeField]
        private float barWidth = 2;

        /// <summary>
        /// U reached where each outer band of width (good - great)/2 ends.
        /// </summary>
        [SerializeField, Range(0f, 0.5f)]
        private float greatUVX = 0.2f;

        /// <summary>
        /// U reached where the perfect middle begins; the middle maps perfectUVX to 1 - perfectUVX.
        /// </summary>
        [SerializeField, Range(0f, 0.5f)]
        private float perfectUVX = 0.4f;

        /// <summary>
        /// U reached after the first dontStretchPercentage of fill, mirrored at the far end.
        /// </summary>
        [SerializeField, Range(0f, 0.5f)]
        private float dontStretchUpToUVX = 0.13f;

        [SerializeField, Range(0f, 1f), Tooltip("This is also how big the bar will be")]
        private float goodFillPercentage = 0.25f;

        [SerializeField, Range(0f, 0.5f), Tooltip("This will match with dontStretchUpToUVX and will be the part that will not be stretched.")]
        private float dontStretchPercentage = 0.025f;

        [SerializeField, Range(0f, 1f)]
        private float greatFillPercentage = 0.2f;

        [SerializeField, Range(0f, 1f)]
        private float perfectFillPercentage = 0.15f;

        [SerializeField]
        private Material material;

        /// <summary>
        /// Created once on the first Generate call and reused by every later rebuild.
        /// </summary>
        private GameObject meshGameObject;

        private MeshFilter meshFilter;
        private Mesh mesh;

        #region Mesh generation

        /// <summary>
        /// Inputs of the last build, compared by ShouldRebuildMesh. The fraction copies start at
        /// -1, so the first Generate call always rebuilds.
        /// </summary>
        private int segmentsFullCircleMesh;
        private float radiusMesh;
        private float barWidthMesh;
        private float goodFillPercentageMesh = -1f;
        private float greatFillPercentageMesh = -1f;
        private float perfectFillPercentageMesh = -1f;

        private List<Vector3> vertices = new List<Vector3>();
        private List<Vector2> uvs = new List<Vector2>();
        private List<int> triangles = new List<int>();

        /// <summary>
        /// Running cursors shared by InitializeFirstSegment, BuildAreaMesh and BuildSegment during
        /// one rebuild.
        /// </summary>
        private float currentFill;
        private float currentUVX;
        private int currentSegment;
        #endregion

        /// <summary>
        /// Overwrites the serialized fractions, so their inspector values only matter until the
        /// first call.
        /// </summary>
        public void Generate(float goodFillPercentage, float greatFillPercentage, float perfectFillPercentage)
        {
            this.goodFillPercentage = goodFillPercentage;
            this.greatFillPercentage = greatFillPercentage;
            this.perfectFillPercentage = perfectFillPercentage;

            if (this.meshGameObject == null)
            {
                FirstTimeInitalize();
            }

            if (ShouldRebuildMesh())
            {
                UpdateMesh();
            }
        }

        private void FirstTimeInitalize()
        {
            this.meshGameObject = new GameObject("Mesh");
            this.meshGameObject.transform.SetParent(transform, false);
            this.meshGameObject.layer = this.gameObject.layer;

            this.mesh = new Mesh();
            this.mesh.name = "TargetBarGeneratedFromCode";

            this.meshFilter = this.meshGameObject.AddComponent<MeshFilter>();
            this.meshFilter.mesh = this.mesh;

            var meshRenderer = this.meshGameObject.AddComponent<MeshRenderer>();
            meshRenderer.material = this.material;
        }

        private void UpdateMesh()
        {
            // Only logs warnings; the mesh is still built with the given values.
            CheckForSaneValues();

            // The lists are reused between rebuilds and must start empty, because triangle indices
            // are derived from the running segment count.
            this.mesh.Clear();
            this.vertices.Clear();
            this.uvs.Clear();
            this.triangles.Clear();

            InitializeFirstSegment();

            // Width of each outer band beside the great zone; with the defaults (0.25 - 0.2) / 2 =
            // 0.025.
            float greatFillPercentageHalf = (this.goodFillPercentage - this.greatFillPercentage) / 2f;
            float perfectFillPercentageHalf = (this.greatFillPercentage - this.perfectFillPercentage) / 2f;

            // Each area's segment count scales with its share of the arc. With the defaults
            // ceil(50 × 0.25) = 13, each half band gets ceil(0.025 / 0.25 × 13) = 2, and the
            // perfect middle gets ceil(0.15 / 0.25 × 13) = 8.
            var segmentsPerGoodFillPercentage = Mathf.CeilToInt(this.segmentsFullCircle * this.goodFillPercentage);

            var goodSegmentsHalf = Mathf.CeilToInt(greatFillPercentageHalf / this.goodFillPercentage * segmentsPerGoodFillPercentage);

            var greatExtraSegmentsHalf = Mathf.CeilToInt(perfectFillPercentageHalf / this.goodFillPercentage * segmentsPerGoodFillPercentage);
            var perfectSegments = Mathf.CeilToInt(this.perfectFillPercentage / this.goodFillPercentage * segmentsPerGoodFillPercentage);

            // Part of the outer band's segments go to the unstretched end. With the defaults that
            // is round(0.025 / 0.025 × 2) = 2, which leaves 0 stretched segments, so that area
            // adds nothing.
            var dontStretchSegmentsHalf = Mathf.RoundToInt(this.dontStretchPercentage / greatFillPercentageHalf * goodSegmentsHalf);
            var greatStretchSegmentsHalf = goodSegmentsHalf - dontStretchSegmentsHalf;

            // The seven fills sum to goodFillPercentage: 2 × (good - great)/2 + 2 × (great -
            // perfect)/2 + perfect. The default layout of 2, 0, 2, 8, 2, 0, 2 segments gives 16
            // quads, 34 vertices and 96 triangle indices. U runs 0, dontStretchUpToUVX, greatUVX,
            // perfectUVX, then the mirrored values up to 1.
            BuildAreaMesh(this.dontStretchPercentage, this.dontStretchUpToUVX, dontStretchSegmentsHalf);
            BuildAreaMesh(greatFillPercentageHalf - this.dontStretchPercentage, this.greatUVX, greatStretchSegmentsHalf);
            BuildAreaMesh(perfectFillPercentageHalf, this.perfectUVX, greatExtraSegmentsHalf);
            BuildAreaMesh(this.perfectFillPercentage, 1 - this.perfectUVX, perfectSegments);
            BuildAreaMesh(perfectFillPercentageHalf, 1 - this.greatUVX, greatExtraSegmentsHalf);
            BuildAreaMesh(greatFillPercentageHalf - this.dontStretchPercentage, 1 - this.dontStretchUpToUVX, greatStretchSegmentsHalf);
            BuildAreaMesh(this.dontStretchPercentage, 1f, dontStretchSegmentsHalf);
            
            this.mesh.vertices = this.vertices.ToArray();
            this.mesh.uv = this.uvs.ToArray();
            this.mesh.triangles = this.triangles.ToArray();


            // Remember state for future updates
            this.segmentsFullCircleMesh = this.segmentsFullCircle;
            this.radiusMesh = this.radius;
            this.barWidthMesh = this.barWidth;
            this.goodFillPercentageMesh = this.goodFillPercentage;
            this.greatFillPercentageMesh = this.greatFillPercentage;
            this.perfectFillPercentageMesh = this.perfectFillPercentage;

            // Turns the mesh by half the arc (45° for a fill of 0.25), so the arc, which starts at
            // the local -Y point, ends up centred on that direction.
            this.meshGameObject.transform.localRotation = Quaternion.Euler(0, 0, (this.goodFillPercentage / 2f) * 360f);
        }

        private void CheckForSaneValues()
        {
            if (this.dontStretchUpToUVX >= this.greatUVX)
            {
                Debug.LogWarning("Don't stretch UVX should not be greater than greatUVX. This is the UV which won't stretched accross the mesh, while greatUVX will be.");
            }

            if (this.dontStretchUpToUVX >= this.perfectUVX)
            {
                Debug.LogWarning("Don't stretch UVX should not be greater than greatUVX. This is the UV which won't stretched accross the mesh, while perfectUVX will be.");
            }

            if (this.greatUVX >= this.perfectUVX)
            {
                Debug.LogWarning("greatUVX should be smaller than perfectUVX.");
            }

            if (this.goodFillPercentage < this.dontStretchPercentage)
            {
                Debug.LogWarning("goodFillPrecentage should be greater than dontStretchPercentage");
            }

            if (this.goodFillPercentage < this.greatFillPercentage)
            {
                Debug.LogWarning("goodFillPrecentage should be greater than greatFillPercentage");
            }

            if (this.goodFillPercentage < this.perfectFillPercentage)
            {
                Debug.LogWarning("goodFillPrecentage should be greater than perfectFillPercentage");
            }

            if (this.greatFillPercentage < this.perfectFillPercentage)
            {
                Debug.LogWarning("greatFillPercentage should be greater than perfectFillPercentage");
            }
        }


        private void InitializeFirstSegment()
        {
            // Starting pair at fill 0, inner vertex first with V 1 and outer with V 0. Every later
            // pair keeps this order, which BuildSegment relies on.
            this.vertices.Add(GetPointOnCircle(0, true));
            this.vertices.Add(GetPointOnCircle(0, false));
            this.uvs.Add(new Vector2(0, 1));
            this.uvs.Add(new Vector2(0, 0));

            this.currentUVX = 0f;
            this.currentFill = 0f;
            this.currentSegment = 0;
        }

        private void BuildAreaMesh(float fillPercentage, float endUV, int segments)
        {
            // With zero segments both steps divide by zero, but neither loop runs, so the area
            // adds nothing and the cursors stay where they are.
            float fillStep = fillPercentage / segments;
            float uvXStep = (endUV - this.currentUVX) / segments;

            // All vertex pairs of the area are added first, and the triangle loop then refers to
            // them by index.
            for (int i = 0; i < segments; i++)
            {
                this.currentFill += fillStep;
                this.currentUVX += uvXStep;

                this.vertices.Add(GetPointOnCircle(this.currentFill, true));
                this.vertices.Add(GetPointOnCircle(this.currentFill, false));

                this.uvs.Add(new Vector2(this.currentUVX, 1));
                this.uvs.Add(new Vector2(this.currentUVX, 0));
            }

            for (int i = 0; i < segments; i++)
            {
                BuildSegment();
            }
        }

        private void BuildSegment()
        {
            // Pair k sits at vertices 2k (inner) and 2k+1 (outer). The two triangles join it to
            // pair k+1 at 2k+2 and 2k+3, forming one quad.
            int segmentIndex = this.currentSegment * 2;

            this.triangles.Add(segmentIndex);
            this.triangles.Add(segmentIndex + 1);
            this.triangles.Add(segmentIndex + 3);

            this.triangles.Add(segmentIndex);
            this.triangles.Add(segmentIndex + 3);
            this.triangles.Add(segmentIndex + 2);

            this.currentSegment++;
        }

        private Vector3 GetPointOnCircle(float percentage, bool inner)
        {
            // Fill 0 lands at (0, -r), and growing fill moves toward -X, so a fill of 0.25 reaches
            // (-r, 0).
            float rad = Mathf.PI * 2f * percentage;
            // With the defaults the inner edge sits at 9 and the outer edge at 11.
            float radius = inner ? this.radius - this.barWidth / 2f : this.radius + this.barWidth / 2f;

            return new Vector3(-Mathf.Sin(rad) * radius, -Mathf.Cos(rad) * radius, 0f);
        }

        private bool ShouldRebuildMesh()
        {
            return this.segmentsFullCircleMesh != this.segmentsFullCircle ||
                   this.radiusMesh != this.radius ||
                   this.barWidthMesh != this.barWidth ||
                   this.goodFillPercentageMesh != this.goodFillPercentage ||
                   this.greatFillPercentageMesh != this.greatFillPercentage ||
                   this.perfectFillPercentageMesh != this.perfectFillPercentage;
        }
    }
}
