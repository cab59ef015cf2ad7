/*
 * Runs the application as a single instance: the first launch creates Form1 with its arguments,
 * and a later launch forwards its command line to that form's EntradaShellExt instead of opening
 * another window.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.ApplicationServices;
using System.Windows.Forms;

public class SingleInstanceController : WindowsFormsApplicationBase
{
    private string[] args;

    public SingleInstanceController(string[] args)
    {
        this.args = args;

        IsSingleInstance = true;

        StartupNextInstance += this_StartupNextInstance;
    }

    public void this_StartupNextInstance(object sender, StartupNextInstanceEventArgs e)
    {
        string[] arr;
        Crypt.Form1 form = (Crypt.Form1)MainForm;

        // An empty command line adds nothing.
        if (e.CommandLine.Count > 0)
        {
            arr = new string[e.CommandLine.Count];
            e.CommandLine.CopyTo(arr, 0);
            form.EntradaShellExt(arr);
        }

    }

    protected override void OnCreateMainForm()
    {
        MainForm = new Crypt.Form1(args);
    }

}
