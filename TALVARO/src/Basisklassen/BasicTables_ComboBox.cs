/*
 * Two classes each act both as a single combobox entry holding one string and as the holder of a
 * list of such entries. Calling Collection_Einheit or Collection_Waehrung refills that list with
 * fixed values. Setting the string property raises PropertyChanged with the property name, so
 * bound controls refresh. Each entry built by the fill methods carries its own empty list.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace TALVARO.Basisklassen
{
   //Alle Listen für die Comboboxen

   /// <summary>
   /// UI-Tabelle Einheiten
   /// </summary>
   public class Einheit_cbx : INotifyPropertyChanged
   {
      #region :::Varialblen:::

      /// <summary>
      /// Stays null when the parameterless constructor is used.
      /// </summary>
      private string _einheit_cbx;

      #endregion :::Variablen:::

      public event PropertyChangedEventHandler PropertyChanged;

      protected void OnPropertyChanged(PropertyChangedEventArgs e)
      {
         // With no subscribers the event is null, so nothing is raised.
         if (PropertyChanged != null)
         {
            PropertyChanged(this, e);
         }
      }

      #region :::Eigenschaften:::

      public string einheit_cbx
      {
         get { return this._einheit_cbx; }
         // The name passed must match the property name exactly, or bindings on einheit_cbx will
         // not refresh.
         set { this._einheit_cbx = value; OnPropertyChanged(new PropertyChangedEventArgs("einheit_cbx")); }
      }

      /// <summary>
      /// Koll
      /// </summary>
      private List<Einheit_cbx> einheit = new List<Einheit_cbx>();
      public List<Einheit_cbx> List_Einheit
      {
         get { return this.einheit; }
         // Replacing the list changes which list Collection_Einheit clears and fills afterwards.
         set { this.einheit = value; }
      }
      #endregion :::Eigenschaften:::

      #region :::Konstruktoren:::
      /// <summary>
      /// Konstruktor Einheit_cbx
      /// </summary>
      public Einheit_cbx(string unit)
      {
         // Goes through the setter, so the event fires, but nothing can be subscribed yet during
         // construction.
         this.einheit_cbx = unit;
      }

      /// <summary>
      /// Konstruktor Einheit_cbx
      /// </summary>
      public Einheit_cbx()
      {
      }
      #endregion :::Konstruktoren:::

      #region :::Methoden:::

      /// <summary>
      /// Einheit für die Combobox
      /// </summary>
      public void Collection_Einheit()
      {
         // Clearing first means repeated calls leave exactly two entries instead of appending
         // duplicates.
         einheit.Clear();
         einheit.Add(new Einheit_cbx("m³"));
         einheit.Add(new Einheit_cbx("to"));
      }

      #endregion :::Methoden:::



   }

   public class Waehrung_cbx : INotifyPropertyChanged
   {
      #region :::Varialblen:::

      private string _waehrung_cbx;

      #endregion :::Variablen:::

      public event PropertyChangedEventHandler PropertyChanged;

      protected void OnPropertyChanged(PropertyChangedEventArgs e)
      {
         if (PropertyChanged != null)
         {
            PropertyChanged(this, e);
         }
      }

      #region :::Eigenschaften:::

      public string waehrung_cbx
      {
         get { return this._waehrung_cbx; }
         // Same rule: the name given must equal waehrung_cbx for bindings to update.
         set { this._waehrung_cbx = value; OnPropertyChanged(new PropertyChangedEventArgs("waehrung_cbx")); }
      }

      /// <summary>
      /// Koll
      /// </summary>
      private List<Waehrung_cbx> waehrung = new List<Waehrung_cbx>();
      public List<Waehrung_cbx> List_Waehrung
      {
         get { return this.waehrung; }
         set { this.waehrung = value; }
      }
      #endregion :::Eigenschaften:::

      #region :::Konstruktoren:::
      /// <summary>
      /// Konstruktor Waehrung_cbx
      /// </summary>
      public Waehrung_cbx(string wae)
      {
         this.waehrung_cbx = wae;
      }

      /// <summary>
      /// Konstruktor Waehrung_cbx
      /// </summary>
      public Waehrung_cbx()
      {
      }
      #endregion :::Konstruktoren:::

      #region :::Methoden:::

      /// <summary>
      /// Währung für die Combobox
      /// </summary>
      public void Collection_Waehrung()
      {
         // Clearing first keeps the list at exactly four entries however often this runs.
         waehrung.Clear();
         waehrung.Add(new Waehrung_cbx("€"));
         waehrung.Add(new Waehrung_cbx("$"));
         waehrung.Add(new Waehrung_cbx("CHF"));
         waehrung.Add(new Waehrung_cbx("£"));
      }


      #endregion :::Methoden:::

   }



}
