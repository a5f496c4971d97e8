/*
 * Blog entry for one dinner party. It serializes the session, the guests' opinions, whether the
 * results have been shown, and the table's visual customization. The GUI texture is built on
 * demand from the entry itself and is not serialized. If the table visuals are missing or
 * incomplete when read, new ones are generated and kept.
 */
using System.Collections.Generic;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.TableVisuals;
using Pelsara.Jalribex.UI.Blog.Entries.GUI;
using Pelsara.Jalribex.UI.UIKit;

namespace Pelsara.Jalribex.PlayerData.Blog
{
  using System;
  using UnityEngine;

  [Serializable]
  public class DinnerPartyBlogEntry : BlogEntry
  {
    [SerializeField]
    private DinnerPartySession dinnerPartySession;

    [SerializeField]
    private List<GuestOpinion> opinions = new List<GuestOpinion>();

    [SerializeField]
    private bool displayedResults;

    /// <summary>
    /// Not serialized; GUITexture recreates it after the entry is loaded.
    /// </summary>
    [NonSerialized]
    private DinnerPartyTexture dinnerPartyTexture;

    [SerializeField]
    private TableVisualsData tableVisualData;

    public DinnerPartyBlogEntry(DinnerPartySession targetDinnerPartySession)
    {
      dinnerPartySession = targetDinnerPartySession;
      dateTime = DateTime.Now;
    }

    public DinnerPartySession DinnerPartySession
    {
      get { return dinnerPartySession; }
    }

    /// <summary>
    /// Returns the live list, so changes made by callers are stored and serialized with the entry.
    /// </summary>
    public List<GuestOpinion> Opinions
    {
      get { return opinions; }
    }

    public bool DisplayedResults
    {
      get { return displayedResults; }
    }

    public LoadableTexture GUITexture
    {
      get
      {
        if (dinnerPartyTexture == null)
        {
          dinnerPartyTexture = new DinnerPartyTexture(this);
        }

        return dinnerPartyTexture;
      }
    }

    public TableVisualsData TableVisualData
    {
      get
      {
        // Regenerates the table visuals if the data, its Items or its Table is missing, and stores
        // the result so later reads return the same data.
        if (tableVisualData == null || tableVisualData.Items == null || tableVisualData.Table == null)
        {
          tableVisualData = TableVisualsData.GenerateNew();
        }

        return tableVisualData;
      }
    }

    public override BlogEntry.EntryType Type
    {
      get { return EntryType.DinnerParty; }
    }

    public override UiKitConfiguration.ColorTheme Theme
    {
      get { return UiKitConfiguration.ColorTheme.None; }
    }

    public void AddGuestOpinion(GuestOpinion targetGuestOpinion)
    {
      opinions.Add(targetGuestOpinion);
    }

    /// <summary>
    /// Sets the flag and then dispatches OnDisplayed with the session, whether the flag is set to
    /// true or to false.
    /// </summary>
    public void SetDisplayed(bool displayed)
    {
      displayedResults = displayed;
      Events.DinnerParties.OnDisplayed.Dispatch(DinnerPartySession);
    }

    /// <summary>
    /// Passing null here makes the next TableVisualData read generate fresh visuals.
    /// </summary>
    public void SetTableCustomization(TableVisualsData targetTableVisualsData)
    {
      tableVisualData = targetTableVisualsData;
    }
  }
}
