using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// General Information about an assembly is controlled through the following 
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: AssemblyTitle("Comtrade Reader")]
[assembly: AssemblyDescription("Project to read Comtrade files")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Contoso Ltd")]
[assembly: AssemblyProduct("")]
[assembly: AssemblyCopyright("Copyright © Contoso Ltd 2018")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// Setting ComVisible to false makes the types in this assembly not visible 
// to COM components.  If you need to access a type in this assembly from 
// COM, set the ComVisible attribute to true on that type.
[assembly: ComVisible(false)]

// The following GUID is for the ID of the typelib if this project is exposed to COM
[assembly: Guid("BA5BD66B-934B-4f29-8A64-D48C6D55E5F4")]

// Version information for an assembly consists of the following four values:
//
//      Major Version
//      Minor Version 
//      Build Number
//      Revision
//
[assembly: AssemblyVersion("1.0.2.22")]
[assembly: AssemblyFileVersion("1.0.2.5")]
