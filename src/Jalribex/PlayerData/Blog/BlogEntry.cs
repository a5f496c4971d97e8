/*
 * Base class for timestamped player blog entries; each subclass supplies its entry type and UI
 * color theme. Sorting entries uses CompareTo, which orders by creation time from oldest to
 * newest. The owning Player is not serialized and has to be attached with SetPlayer after loading.
 */
using System;
using System.Globalization;
using Pelsara.Jalribex.UI.UIKit;

namespace Pelsara.Jalribex.PlayerData.Blog
{
  using UnityEngine;

  [Serializable]
  public abstract class BlogEntry : IComparable<BlogEntry>
  {
    [SerializeField]
    protected DateTime dateTime;

    [NonSerialized]
    private Player player;

    public enum EntryType
    {
      Achievement,
      DinnerParty,
      Recipe,
      Cuisine
    }

    protected BlogEntry()
    {
      // Stamps the entry with local time when it is created.
      dateTime = DateTime.Now;
    }

    public Player Player
    {
      get { return player; }
    }

    public abstract BlogEntry.EntryType Type { get; }

    public string EntryTime
    {
      get
      {
        // Renders the culture's month name, then a two-digit day, the year, and a 24-hour time;
        // for example, day 7 at 9:05 gives "07" and "09:05".
        return string.Format(
          "{0} {1:00} {2} {3:00}:{4:00}", 
          CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(this.dateTime.Month),
          this.dateTime.Day,
          this.dateTime.Year,
          this.dateTime.Hour,
          this.dateTime.Minute);
      }
    }

    public abstract UiKitConfiguration.ColorTheme Theme { get; }

    public void SetPlayer(Player player)
    {
      this.player = player;
    }

    public int CompareTo(BlogEntry other)
    {
      // Ascending by timestamp; passing null for other throws NullReferenceException.
      return dateTime.CompareTo(other.dateTime);
    }

    public override string ToString()
    {
      return "{Type: " + Type + " Player: " + player + " EntryTime: " + EntryTime + "}";
    }
  }
}
