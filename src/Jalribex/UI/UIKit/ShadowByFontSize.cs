/*
 * Scales a Text's Shadow distance with the font size actually used, including the best-fit size.
 * In play mode every component calls UpdateShadow right away and also queues itself in a shared
 * static list. That list is processed through one static routine started with Routine.Update, and
 * entries stay queued until an update succeeds. In edit mode only the immediate update runs.
 * Layout-dirty callbacks queue the component again whenever the text changes.
 */
using System.Collections.Generic;
using Pelsara.Framework.Routines;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.UIKit {
  [RequireComponent(typeof(Text), typeof(Shadow))]
  [ExecuteInEditMode]
  public class ShadowByFontSize : MonoBehaviour {
    [SerializeField]
    private int defaultFontSize = 30;
    private Text text;
    private Shadow shadow;
    /// <summary>
    /// This is the shadow offset at defaultFontSize, and it is scaled from this value.
    /// </summary>
    private Vector2 defaulShadowSize = new Vector2(0, -3.5f);
    private int lastFontSize = -1;
    /// <summary>
    /// This list is shared by all instances and emptied from the back by UpdateShadowByFontSizes.
    /// </summary>
    private static readonly List<ShadowByFontSize> updateNextFrame = new List<ShadowByFontSize>(20);

    private static Routine updateRoutine;

    private void Awake() {
      this.text = GetComponent<Text>();
      this.shadow = GetComponent<Shadow>();

      if (Application.isPlaying) {
        // The dirty-layout callback is registered only in play mode, and OnDestroy removes it
        // under the same condition.
        this.text.RegisterDirtyLayoutCallback(OnDirty);
      }

      UpdateShadowNextFrame();
    }

    private void OnDirty() {
      UpdateShadowNextFrame();
    }

    private bool UpdateShadow() {
      // Inactive objects report no update, so they stay queued until they become active.
      if (gameObject.activeInHierarchy == false) {
        return false;
      }

      var fontSize = this.text.fontSize;
      if (this.text.resizeTextForBestFit) {
        // With best fit on, the size the generator last chose is used, and waiting for the queued
        // pass lets a later text generation supply that size.
        fontSize = this.text.cachedTextGenerator.fontSizeUsedForBestFit;
      }

      if (fontSize == this.lastFontSize) {
        return false;
      }

      this.lastFontSize = fontSize;

      var relativeFontSize = (float) fontSize / this.defaultFontSize;
      if (relativeFontSize < 1f) {
        // Text smaller than the default shrinks its shadow with the square of the ratio, and
        // larger text scales linearly. For example, 15 over 30 gives 0.5, squared to 0.25, so the
        // offset is (0, -0.875). A size of 60 gives 2, so the offset is (0, -7).
        relativeFontSize *= relativeFontSize;
      }

      var shadowSize = this.defaulShadowSize * relativeFontSize;

      this.shadow.effectDistance = shadowSize;

      return true;
    }

    private void OnDestroy() {
      if (Application.isPlaying) {
        this.text.UnregisterDirtyLayoutCallback(OnDirty);
      }

      // Removes every queued entry for this instance, so the static list never points at a
      // destroyed component.
      updateNextFrame.RemoveAll(entry => ReferenceEquals(entry, this));
    }

    private void OnEnable() {
      UpdateShadowNextFrame();
    }

    private void UpdateShadowNextFrame() {
      UpdateShadow();

      if (Application.isPlaying == false) {
        return;
      }

      // Resetting the cached size makes the queued pass recompute even when the size has not
      // changed since the immediate update.
      lastFontSize = -1;
      UpdateShadowNextFrame(this);
    }

    private static void UpdateShadowNextFrame(ShadowByFontSize shadowByFontSize) {
      StartUpdateRoutine();
      updateNextFrame.Add(shadowByFontSize);
    }

    private static void StartUpdateRoutine() {
      if (updateRoutine != null) {
        return;
      }

      updateRoutine = Routine.Update(UpdateShadowByFontSizes);
    }

    private static void UpdateShadowByFontSizes() {
      var shadowByFontSizesCount = updateNextFrame.Count;
      // The loop runs backwards, so RemoveAt does not shift entries that have not been visited
      // yet.
      for (var i = shadowByFontSizesCount - 1; i >= 0; i--) {
        if (updateNextFrame[i].UpdateShadow()) {
          updateNextFrame.RemoveAt(i);
        }
      }
    }
  }
}
