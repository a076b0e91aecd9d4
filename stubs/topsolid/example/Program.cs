// Example that plays the TopSolid CAM host for the cutting-conditions plug-in, and no more: it makes
// both plug-in classes, runs a session of the data store and prints the conditions it lists, then
// calls the selection UI and prints the choice.
//
//   mono TopSolidCamHostExample.exe <LanriNor.mde> [--pick <row> | --cancel]
//
// <LanriNor.mde> stands for the installation's database (the registry's WTAppPath). Without --pick
// or --cancel the user chooses in the dialog; with them the example answers it (row = 1-based row
// of the grid), for a run without a user.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using GalviDex.Base;
using GalviDex.WTTopSolidCAM.Plugin.CuttingConditions;
using GalviDex.WTTopSolidCAM.Plugin.Dialogs;
using TopSolid.Cam.NC.Kernel.TX;

internal static class HostExample
{
    [STAThread]
    private static int Main(string[] args)
    {
        if (args.Length < 1)
        {
            Console.Error.WriteLine("usage: TopSolidCamHostExample.exe <LanriNor.mde> [--pick <row> | --cancel]");
            return 2;
        }
        WTIO.LanriNorMDEPath = args[0];
        int pick = args.Length > 2 && args[1] == "--pick" ? int.Parse(args[2]) : args.Contains("--cancel") ? 0 : -1;

        var store = new CuttingConditionsDB();
        var choice = new CuttingConditionsUI();
        Console.WriteLine($"Plug-ins: {store.Name} {store.Version} ({store.Provider}), {choice.Name} {choice.Version}, licence {store.License}");

        // The data store's session.
        store.StartSession();
        store.MakePropertiesStore();
        if (!store.MakeCuttingConditionsDataStore()) return 1;
        var rows = (DataView)store.DataSource;
        Console.WriteLine($"{store.Count} cutting conditions:");
        int i = 0;
        foreach (ObjectDictionary conditions in store.CuttingConditions)
        {
            Console.WriteLine($"  [{i + 1}] cut data {rows[i]["Nr"]} '{rows[i]["Rem"]}'");
            Print(conditions);
            i++;
        }
        store.FinalizeSession();
        store.EndSession();

        // The selection UI's session.
        choice.StartSession();
        if (pick >= 0) AnswerDialog(pick);
        DialogResult result = choice.ShowCuttingConditions(null, new ObjectDictionary(), "", "", null);
        Console.WriteLine($"Selection: {result}");
        if (result == DialogResult.OK) Print(choice.SelectedCuttingConditions);
        else Console.WriteLine($"  selected conditions: {(choice.SelectedCuttingConditions == null ? "none" : "?")}");
        choice.FinalizeSession();
        choice.EndSession();
        return 0;
    }

    private static void Print(ObjectDictionary conditions)
    {
        foreach (KeyValuePair<string, object> p in conditions)
            Console.WriteLine($"      {p.Key.Substring(p.Key.LastIndexOf('.') + 1),-40} = {Convert.ToString(p.Value, CultureInfo.InvariantCulture)}");
    }

    /// <summary>Answers the dialog once it is up: picks the row (1-based) and presses OK, or presses Cancel (0).</summary>
    private static void AnswerDialog(int row)
    {
        var timer = new Timer { Interval = 200 };
        timer.Tick += (s, e) =>
        {
            var form = Application.OpenForms.OfType<CutDataChoiceForm>().FirstOrDefault(f => f.Visible);
            if (form == null) return;
            timer.Stop();
            timer.Dispose();
            if (row > 0) form.Grid.SelectRow(row - 1);
            ((Button)(row > 0 ? form.AcceptButton : form.CancelButton)).PerformClick();
        };
        timer.Start();
    }
}
