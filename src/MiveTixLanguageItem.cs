/*
 * Holds one language entry as a letter, name and width, and displays and sorts entries by their
 * name text.
 */
using System;

namespace MiveTix
  {
  public class MiveTixLanguageItem : IComparable<MiveTixLanguageItem>
    {
    public string Letter, Name;
    public int NameWidth;

    public MiveTixLanguageItem(string Letter, string Name, int NameWidth)
      {
      this.Letter = Letter;
      this.Name = Name;
      this.NameWidth = NameWidth;
      }

    public override string ToString()
      {
      return Name;
      }

    public int CompareTo(MiveTixLanguageItem Item)
      {
      // Uses the current culture's string ordering, so a null Item or a null Name throws.
      return Name.CompareTo(Item.Name);
      }
    }
  }
