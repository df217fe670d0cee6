using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("ElvoRa")]
[assembly: AssemblyDescription("Revalues Sage 300 companies' General Ledger, Accounts Receivable and Accounts Payable.")]
[assembly: AssemblyCompany("LansaTra Software Inc.")]
[assembly: AssemblyProduct("ElvoRa")]
[assembly: AssemblyCopyright("Copyright © LansaTra Software Inc. 2026")]
[assembly: ComVisible(false)]
[assembly: InternalsVisibleTo("ElvoRa.Tests")]

// The build and revision that * gives hold the build's date: see Helper.BuildDate.
[assembly: AssemblyVersion("1.0.*")]
