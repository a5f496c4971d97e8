/*
 * Darkens the screen around a chosen area and places a directional arrow next to it, for UI
 * elements, screen rectangles, world-space bounds and colliders. Every input is first turned into
 * a screen rectangle with y counting down from the top. That rectangle then either sizes four
 * layout areas around a see-through middle image, or picks one point that positions one of the
 * pointer images. Pointing at world bounds stores the request, and LateUpdate repeats it every
 * frame so the arrow follows the camera. The component's Window is opened in play mode when
 * something is shown, and hiding fades the CanvasGroup out before closing that window.
 */
using System;
using System.Collections;
using DG.Tweening;
using Pelsara.Framework.Attributes;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Paths;
using Pelsara.Framework.Routines;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Gameplay.Locations.Buttons;
using Pelsara.Jalribex.General;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.Tutorial.Highlight
{
    using Camera = UnityEngine.Camera;

    [RequireComponent(typeof(Pelsara.Framework.UserInterface.Window))]
    [RequireComponent(typeof(CanvasGroup))]
    public class HighlightSystem : SingletonBehaviour<HighlightSystem>
        , IOnWindowInitialized
        , IOnWindowHidden
        , IOnWindowShow
    {
        
        /// <summary>
        /// True only while the cutout highlight object is active, so a pointer or a faded
        /// background alone does not count as open; reads the singleton Instance, so it needs a
        /// registered instance.
        /// </summary>
        public static bool IsOpen
        {
            get
            {
                return Instance.highlightTransform.gameObject.activeInHierarchy;
            }
        }

        [SerializeField] private Image blackBackground;

        /// <summary>
        /// Base margin in local UI units, added to every caller-supplied offset in Highlight.
        /// </summary>
        private const float OFFSET = 45;

        [Header("Highlight")]
        [SerializeField] private RectTransform highlightTransform;
        [SerializeField] private LayoutElement leftArea;
        [SerializeField] private LayoutElement rightArea;
        [SerializeField] private LayoutElement topArea;
        [SerializeField] private LayoutElement bottomArea;
        [SerializeField] private Image middleImage;

        [Header("Pointer")]
        [SerializeField] private RectTransform pointerTransform;
        /// <summary>
        /// Indexed by casting a PointDirection to int, so the array order must match the enum
        /// order.
        /// </summary>
        [SerializeField] [EnumAsIndex(typeof(PointDirection))] private Image[] pointerImages;

        [Header("Test")]
        [SerializeField] private RectTransform testTransform;
        [SerializeField] private EnvironmentButtonID testEnvironmentButtonID;
        [SerializeField] private PointDirection testPointDirection;
        [SerializeField] private PointRectAnchor testPointRectAnchor;
        [SerializeField] private float testPointDistance;

        private Window window;
        private CanvasGroup canvasGroup;

        /// <summary>
        /// Set by the Bounds overload of PointAt and cleared by HideElements and HideEnumerator;
        /// while set, LateUpdate re-runs that overload with pointAtBoundsData.
        /// </summary>
        private bool pointAtBounds;
        private PointAtBoundsData pointAtBoundsData;

        private ServiceReference<IWindowService> windowService;

        /// <summary>
        /// Registers the singleton here rather than in Awake, so Instance and IsOpen only work once
        /// the window system has initialized this window.
        /// </summary>
        public void OnWindowInitialized(Window window)
        {
            RegisterInstance(this);

            this.window = GetComponent<Window>();

            canvasGroup = GetComponent<CanvasGroup>();

            HideElements();
        }

        /// <summary>
        /// Resets to the idle state: nothing visible and no per-frame pointer tracking.
        /// </summary>
        private void HideElements()
        {
            pointAtBounds = false;
            highlightTransform.gameObject.SetActive(false);
            pointerTransform.gameObject.SetActive(false);
            blackBackground.gameObject.SetActive(false);
        }

        // Highlights the specified rectangle
        public IEnumerator HighlightEnumerator(RectTransform inputTransform)
        {
            var rect = GetScreenRectForTransform(inputTransform, highlightTransform);
            return HighlightEnumerator(rect);
        }

        /// <summary>
        /// Returns the UI element's screen rectangle with min at its top-left and max at its
        /// bottom-right.
        /// </summary>
        private Rect GetScreenRectForTransform(RectTransform inputTransform, RectTransform targetTransform)
        {
            Vector3[] corners = new Vector3[4];

            inputTransform.GetWorldCorners(corners);

            var uiCamera = UICamera;
            // GetWorldCorners fills corners 0 to 3 as bottom-left, top-left, top-right and
            // bottom-right. Negating y makes the top edge hold the smaller value, so corner 1 can
            // serve as min and corner 3 as max.
            corners[1].y *= -1;
            corners[3].y *= -1;

            Vector2 min = RectTransformUtility.WorldToScreenPoint(uiCamera, corners[1]);
            Vector2 max = RectTransformUtility.WorldToScreenPoint(uiCamera, corners[3]);

            Rect rect = new Rect
            {
                min = min,
                max = max,
            };

            return rect;
        }

        /// <summary>
        /// Shows the one arrow for pointDirection, with its tip near screenPosition. This overload
        /// works with a bare point, and every other PointAt overload ends here.
        /// </summary>
        public void PointAt(Vector2 screenPosition, PointDirection pointDirection, float distance = 0f)
        {
            Vector2 localPosition;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(pointerTransform, screenPosition, UICamera, out localPosition);
            // Flips to the same y-down convention the incoming screen rectangles use before the
            // position is written to anchoredPosition.
            localPosition.y *= -1f;

            HidePointerImages();

            var pointerImage = pointerImages[(int) pointDirection];
            pointerImage.gameObject.SetActive(true);

            // Moves the arrow back by distance, opposite to the way it points. For example, a Left
            // arrow at local x 100 with distance 20 ends at x 120, and an Up arrow moves down. Any
            // value outside the four directions throws before anything else is positioned.
            switch (pointDirection)
            {
                case PointDirection.Left:
                    localPosition.x += distance;
                    break;

                case PointDirection.Right:
                    localPosition.x -= distance;
                    break;

                case PointDirection.Up:
                    localPosition.y -= distance;
                    break;

                case PointDirection.Down:
                    localPosition.y += distance;
                    break;

                default:
                    throw new ArgumentOutOfRangeException("pointDirection", pointDirection, null);
            }

            pointerImage.rectTransform.anchoredPosition = localPosition;

            pointerTransform.gameObject.SetActive(true);

            // The test methods can run this outside play mode, so the window is only opened at
            // runtime.
            if (Application.isPlaying)
            {
                window.Open();
            }
        }

        public void PointAt(RectTransform inputTransform, PointDirection direction, PointRectAnchor anchor = PointRectAnchor.Outside, float distance = 0f)
        {
            Rect rect = GetScreenRectForTransform(inputTransform, pointerTransform);

            PointAt(rect, direction, anchor, distance);
        }

        /// <summary>
        /// Points at world-space bounds through Camera.main. When the bounds centre is off screen
        /// or behind the camera, the arrow goes to the middle of the left or right screen edge
        /// instead.
        /// </summary>
        public void PointAt(Bounds bounds, PointDirection pointDirection, PointRectAnchor anchor = PointRectAnchor.Outside, float distance = 0f)
        {
            pointAtBoundsData.bounds = bounds;
            pointAtBoundsData.direction = pointDirection;
            pointAtBoundsData.anchor = anchor;
            pointAtBoundsData.distance = distance;
            // Makes LateUpdate call this overload again each frame with the stored data, so the
            // arrow follows camera movement until HideElements or HideEnumerator clears the flag.
            pointAtBounds = true;

            Vector2 screenPoint = GetScreenPointFromWorldPoint(bounds.center);

            int screenWidth = UICamera.pixelWidth;
            int screenHeight = UICamera.pixelHeight;

            Vector3 targetDirection = (bounds.center - Camera.main.transform.position);
            Vector3 targetCameraDirection = Camera.main.transform.forward;
            // The screen size comes from the UI camera and the point from Camera.main, so both
            // cameras must cover the same pixel area. A negative dot product with the camera's
            // forward vector means the centre lies behind the camera, where the projected point
            // cannot be used.
            if (screenPoint.x < 0 || screenPoint.x >= screenWidth ||
                screenPoint.y < 0 || screenPoint.y >= screenHeight ||
                Vector3.Dot(targetCameraDirection, targetDirection) < 0
                )
            {
                Vector3 cameraRight = Camera.main.transform.right;

                // The sign of the dot product with the camera's right vector picks the side. For
                // example, on a 1920 by 1080 view, a target to the left gives the point (0, 540)
                // with a Left arrow pulled back 10 units.
                if (Vector3.Dot(cameraRight, targetDirection) < 0)
                {
                    Vector2 left = new Vector2(0, screenHeight / 2f);
                    PointAt(left, PointDirection.Left, 10);
                }
                else
                {
                    Vector2 right = new Vector2(screenWidth, screenHeight / 2f);
                    PointAt(right, PointDirection.Right, 10);
                }
            }
            else
            {
                // On screen, the projected outline of all eight corners is used, so anchor and
                // distance apply as they do for UI rectangles.
                Rect rect = GetRectFromBounds(bounds);
                PointAt(rect, pointDirection, anchor, distance);
            }
        }

        /// <summary>
        /// Needs a Collider on the transform itself; without one it logs an error and leaves the
        /// pointer unchanged.
        /// </summary>
        public void PointAt(Transform targetTransform, PointDirection pointDirection, PointRectAnchor anchor = PointRectAnchor.Outside, float distance = 0f)
        {
            Collider collider = targetTransform.GetComponent<Collider>();

            if (collider == null)
            {
                Debug.LogError("Can't highlight something without collider");
                return;
            }

            Bounds bounds = collider.GetLocalBounds();
            bounds = targetTransform.TransformBounds(bounds);
            PointAt(bounds, pointDirection, anchor, distance);
        }

        public void PointAt(EnvironmentButtonID environmentButtonID, PointDirection pointDirection, PointRectAnchor anchor = PointRectAnchor.Outside, float distance = 0f)
        {
            Bounds buttonBounds = environmentButtonID.Button.Bounds;
            PointAt(buttonBounds, pointDirection, anchor, distance);
        }

        /// <summary>
        /// Converts the rectangle into a single target point and hands it to the screen-point
        /// overload.
        /// </summary>
        public void PointAt(Rect rect, PointDirection direction, PointRectAnchor anchor = PointRectAnchor.Outside, float distance = 0f)
        {
            if (anchor == PointRectAnchor.Center)
            {
                // With the Center anchor the direction only selects the arrow image and its
                // pull-back; it does not change the point.
                PointAt(rect.center, direction, distance);
                return;
            }

            // Starts from the centre and moves one axis to the edge facing the arrow's tail. For
            // example, Left uses xMax, so a left-pointing arrow sits on the right edge.
            Vector2 point = rect.center;
            switch (direction)
            {
                case PointDirection.Left:
                    point.x = rect.xMax;
                    break;

                case PointDirection.Right:
                    point.x = rect.xMin;
                    break;

                case PointDirection.Up:
                    point.y = rect.yMax;
                    break;

                case PointDirection.Down:
                    point.y = rect.yMin;
                    break;

                default:
                    throw new ArgumentOutOfRangeException("direction", direction, null);
            }

            PointAt(point, direction, distance);
        }

        public void HidePointerImages()
        {
            for (int i = 0; i < pointerImages.Length; i++)
            {
                pointerImages[i].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Falls back to the parent Canvas camera while the window service is not ready, so the
        /// editor test methods still have a camera to use.
        /// </summary>
        private Camera UICamera
        {
            get
            {
                if (!windowService.IsReady)
                    return GetComponentInParent<Canvas>().worldCamera;

                return windowService.Reference.UICamera;
            }
        }

        /// <summary>
        /// Opens the window after the highlight is laid out and finishes once the window reports it
        /// is shown.
        /// </summary>
        private IEnumerator HighlightEnumerator(Rect rect)
        {
            Highlight(rect);
            yield return window.Open().WaitForShown();
        }

        /// <summary>
        /// Cuts a hole around a y-down screen rectangle by sizing the four surrounding layout
        /// areas.
        /// </summary>
        public void Highlight(Rect rect, float offset = 0f)
        {
            // Adds the constant margin, so the caller's offset is extra on top of 45 and never
            // replaces it.
            offset += OFFSET;

            // Holds the full local size of the highlight container, which the right and bottom
            // areas measure against.
            var rectSizeDelta = highlightTransform.rect;
            var uiCamera = UICamera;
            
            Vector2 min;
            // Both corners are mapped into the highlight container's local space with the UI
            // camera, so rect now holds local units instead of pixels.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(highlightTransform, rect.min, uiCamera, out min);

            Vector2 max;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(highlightTransform, rect.max, uiCamera, out max);

            rect = new Rect
            {
                min = min,
                max = max,
            };

            // Subtracts the container's rect origin, so rect coordinates count from the
            // container's corner rather than from its pivot.
            rect.x -= highlightTransform.rect.x;
            rect.y -= highlightTransform.rect.y;

            // Sprite.border is ordered left, bottom, right, top. Because y runs downward here, the
            // top border widens yMin and the bottom border widens yMax.
            rect.xMin -= middleImage.sprite.border.x;
            rect.xMax += middleImage.sprite.border.z;
            rect.yMin -= middleImage.sprite.border.w;
            rect.yMax += middleImage.sprite.border.y;

            // Each side area's minimum size is its distance to the container edge plus offset. For
            // example, with a width of 1000, xMin 200, xMax 400 and offset 45, the left area is
            // 245 and the right area is 645.
            leftArea.minWidth = rect.xMin + offset;
            rightArea.minWidth = rectSizeDelta.width - rect.xMax + offset;

            topArea.minHeight = rect.yMin + offset;
            bottomArea.minHeight = rectSizeDelta.height - rect.yMax + offset;

            highlightTransform.gameObject.SetActive(true);
        }

        // Hides the highlight.
        public void Hide()
        {
            // Starts HideEnumerator without waiting for it.
            Routine.Start(HideEnumerator());
        }

        /// <summary>
        /// Fades out the highlight, hides every element, then closes the window.
        /// </summary>
        public IEnumerator HideEnumerator()
        {
            // Cleared before the fade so LateUpdate cannot re-show the pointer while it fades out.
            pointAtBounds = false;

            yield return canvasGroup.DOFade(0f, 0.25f)
                .WaitForCompletionEnumerator();

            HideElements();

            yield return window.Close(false)
                .WaitForHidden();
        }

        /// <summary>
        /// Inspector test hook that highlights and points at the configured environment button; it
        /// does nothing when no button ID is set.
        /// </summary>
        public void TestEnvironmentButton()
        {
            if (testEnvironmentButtonID != null)
            {
                Highlight(testEnvironmentButtonID);
                PointAt(testEnvironmentButtonID,
                    testPointDirection,
                    testPointRectAnchor,
                    testPointDistance
                );
            }
        }

        public void TestRectTransform()
        {
            if (testTransform != null)
            {
                Highlight(testTransform);
                PointAt(testTransform, testPointDirection, testPointRectAnchor, testPointDistance);
            }
        }

        /// <summary>
        /// When enabled, the cutout is hidden and the background image is shown fully transparent
        /// in its place. Disabling re-activates the cutout with whatever layout it had before. The
        /// window is opened only when the cutout was not already active.
        /// </summary>
        public void TransparentHighlight(bool enabled)
        {
            if (enabled && Application.isPlaying && !IsOpen)
            {
                window.Open();
            }

            highlightTransform.gameObject.SetActive(!enabled);
            blackBackground.gameObject.SetActive(enabled);
            // The colour is cleared on both calls, so a following Fade always starts from
            // transparent.
            blackBackground.color = Color.clear;
        }

        public void Highlight(Transform targetTransform)
        {
            Collider collider = targetTransform.GetComponent<Collider>();

            if (collider == null)
            {
                Debug.LogError("Can't highlight something without collider");
                return;
            }

            Bounds bounds = collider.GetLocalBounds();
            bounds = targetTransform.TransformBounds(bounds);
            Highlight(GetRectFromBounds(bounds));
        }

        public void Highlight(EnvironmentButtonID environmentButtonID, float offset = 0)
        {
            Bounds buttonBounds = environmentButtonID.Button.Bounds;
            Highlight(GetRectFromBounds(buttonBounds), offset);
        }

        public void Highlight(Collider buttonCollider, float offset = 0)
        {
            Bounds buttonBounds = buttonCollider.transform.TransformBounds(buttonCollider.GetLocalBounds());
            Highlight(GetRectFromBounds(buttonBounds), offset);
        }

        // Highlights the specified rectangle 
        public void Highlight(RectTransform inputTransform, float offset = 0)
        {
            Rect rect = GetScreenRectForTransform(inputTransform, highlightTransform);
            Highlight(rect, offset);
        }

        /// <summary>
        /// Shows the background image and tweens its colour, opening the window first if the cutout
        /// is not active. The routine finishes when the tween completes.
        /// </summary>
        public IEnumerator Fade(Color toColor, float duration = 0.25f)
        {
            if (Application.isPlaying && !IsOpen)
            {
                window.Open();
            }

            blackBackground.gameObject.SetActive(true);

            yield return blackBackground.DOColor(toColor, duration).WaitForCompletion();
        }

        /// <summary>
        /// Corner index bits select the components: bit 2 picks max x, bit 1 picks max z and bit 0
        /// picks max y. For example, index 5 is (max.x, max.y, min.z). Any index outside 0 to 7
        /// throws.
        /// </summary>
        private static Vector3 GetBoundsCorner(Bounds bounds, int index)
        {
            Vector3 min = bounds.min;
            Vector3 max = bounds.max;
            switch (index)
            {
                case 0: return new Vector3(min.x, min.y, min.z);
                case 1: return new Vector3(min.x, max.y, min.z);
                case 2: return new Vector3(min.x, min.y, max.z);
                case 3: return new Vector3(min.x, max.y, max.z);
                case 4: return new Vector3(max.x, min.y, min.z);
                case 5: return new Vector3(max.x, max.y, min.z);
                case 6: return new Vector3(max.x, min.y, max.z);
                case 7: return new Vector3(max.x, max.y, max.z);
                default: throw new ArgumentOutOfRangeException("index", index, "index should be >=0 && <8");
            }
        }

        /// <summary>
        /// Projects all eight corners of the box and keeps their extremes. This gives the smallest
        /// y-down screen rectangle that contains the box as seen from Camera.main.
        /// </summary>
        private Rect GetRectFromBounds(Bounds bounds)
        {
            Vector2 min = new Vector2();
            Vector2 max = new Vector2();

            for (int i = 0; i < 8; i++)
            {
                Vector3 worldPoint = GetBoundsCorner(bounds, i);
                Vector2 screenPoint = GetScreenPointFromWorldPoint(worldPoint);

                // The first corner seeds min and max, so the zero-initialised vectors never count
                // as a real point.
                if (i == 0)
                {
                    min = screenPoint;
                    max = screenPoint;
                }
                else
                {
                    min.x = Mathf.Min(screenPoint.x, min.x);
                    max.x = Mathf.Max(screenPoint.x, max.x);

                    min.y = Mathf.Min(screenPoint.y, min.y);
                    max.y = Mathf.Max(screenPoint.y, max.y);
                }
            }

            Rect rect = new Rect()
            {
                min = min,
                max = max,
            };
            return rect;
        }

        /// <summary>
        /// Screen coordinates from Unity count y up from the bottom, so y is mirrored to count down
        /// from the top. For example, with a pixel height of 1080, y 100 becomes 980.
        /// </summary>
        private static Vector2 GetScreenPointFromWorldPoint(Vector3 v)
        {
            var screenPoint = (Vector2) Camera.main.WorldToScreenPoint(v);
            screenPoint.y = Camera.main.pixelHeight - screenPoint.y;
            return screenPoint;
        }

        public IEnumerator HighlightEnumerator(EnvironmentButtonID environmentButtonID)
        {
            Bounds buttonBounds = environmentButtonID.Button.Bounds;
            return HighlightEnumerator(GetRectFromBounds(buttonBounds));
        }

        public void OnWindowHidden()
        {
            HideElements();
        }

        /// <summary>
        /// Sets alpha to 1 because HideEnumerator faded the CanvasGroup to 0, and a reopened window
        /// would otherwise stay invisible.
        /// </summary>
        public void OnWindowShow()
        {
            canvasGroup.alpha = 1f;
            canvasGroup.DOFade(1f, 0.25f);
        }

        /// <summary>
        /// Runs after Update, so the bounds are re-projected once this frame's camera movement has
        /// happened.
        /// </summary>
        private void LateUpdate()
        {
            UpdatePointAtBounds();
        }

        private void UpdatePointAtBounds()
        {
            if (!pointAtBounds)
            {
                return;
            }

            // Calls back into the Bounds overload, which stores the same data and either updates
            // the arrow or moves it to an edge if the target has left the screen.
            PointAt(
                pointAtBoundsData.bounds,
                pointAtBoundsData.direction,
                pointAtBoundsData.anchor,
                pointAtBoundsData.distance
            );
        }
    }
}
