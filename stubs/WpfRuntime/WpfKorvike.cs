// Stand-in for the WPF assemblies PresentationCore, PresentationFramework and
// WindowsFormsIntegration where they are missing (Mono). The forms that hold WPF controls
// (InvoiceForm, Ostolaskulomake, KirjanpitoTapahtumatLomake, TilitLomake) have fields of WPF
// types, and so do the classes that hold those forms (CustomerForm, CustomerFormController):
// without the assemblies none of these classes loads. When the runtime asks for one of the three
// assemblies, this builds it in memory with only the types that loading those classes needs
// (ElementHost and the base types of the XAML controls KPGrid, TilitGrid and HaeTileja). The WPF
// controls themselves still do not run. Where the real assemblies exist (Windows) this is never
// asked.
using System;
using System.Reflection;
using System.Reflection.Emit;

public static class WpfKorvike
{
    private static Assembly presentationCore;
    private static Assembly presentationFramework;
    private static Assembly windowsFormsIntegration;

    public static void Asenna()
    {
        AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(ratkaise);
    }

    private static Assembly ratkaise(object sender, ResolveEventArgs e)
    {
        switch (new AssemblyName(e.Name).Name)
        {
            case "PresentationCore": return annaPresentationCore();
            case "PresentationFramework": return annaPresentationFramework();
            case "WindowsFormsIntegration": return annaWindowsFormsIntegration();
        }
        return null;
    }

    private static Assembly annaPresentationCore()
    {
        if (presentationCore == null)
        {
            ModuleBuilder m = luoKokoonpano("PresentationCore");
            Type visual = luoTyyppi(m, "System.Windows.Media.Visual", typeof(System.Windows.DependencyObject), TypeAttributes.Abstract);
            luoTyyppi(m, "System.Windows.UIElement", visual, 0);
            presentationCore = m.Assembly;
        }
        return presentationCore;
    }

    private static Assembly annaPresentationFramework()
    {
        if (presentationFramework == null)
        {
            ModuleBuilder m = luoKokoonpano("PresentationFramework");
            Type elementti = luoTyyppi(m, "System.Windows.FrameworkElement", annaPresentationCore().GetType("System.Windows.UIElement"), 0);
            Type kontrolli = luoTyyppi(m, "System.Windows.Controls.Control", elementti, 0);
            Type sisalto = luoTyyppi(m, "System.Windows.Controls.ContentControl", kontrolli, 0);
            luoTyyppi(m, "System.Windows.Controls.UserControl", sisalto, 0);
            TypeBuilder liitin = m.DefineType("System.Windows.Markup.IStyleConnector", TypeAttributes.Public | TypeAttributes.Interface | TypeAttributes.Abstract);
            liitin.DefineMethod("Connect", MethodAttributes.Public | MethodAttributes.Abstract | MethodAttributes.Virtual | MethodAttributes.HideBySig | MethodAttributes.NewSlot,
                typeof(void), new Type[] { typeof(int), typeof(object) });
            liitin.CreateType();
            presentationFramework = m.Assembly;
        }
        return presentationFramework;
    }

    private static Assembly annaWindowsFormsIntegration()
    {
        if (windowsFormsIntegration == null)
        {
            ModuleBuilder m = luoKokoonpano("WindowsFormsIntegration");
            luoTyyppi(m, "System.Windows.Forms.Integration.ElementHost", typeof(System.Windows.Forms.Control), 0);
            windowsFormsIntegration = m.Assembly;
        }
        return windowsFormsIntegration;
    }

    private static ModuleBuilder luoKokoonpano(string nimi)
    {
        AssemblyName kokoonpano = new AssemblyName(nimi);
        kokoonpano.Version = new Version(4, 0, 0, 0);
        return AppDomain.CurrentDomain.DefineDynamicAssembly(kokoonpano, AssemblyBuilderAccess.Run).DefineDynamicModule(nimi);
    }

    /// <summary>
    /// A public class with an empty protected constructor (the base classes have no public one).
    /// </summary>
    private static Type luoTyyppi(ModuleBuilder m, string nimi, Type kanta, TypeAttributes lisa)
    {
        TypeBuilder tyyppi = m.DefineType(nimi, TypeAttributes.Public | lisa, kanta);
        tyyppi.DefineConstructor(MethodAttributes.Family, CallingConventions.Standard, Type.EmptyTypes).GetILGenerator().Emit(OpCodes.Ret);
        return tyyppi.CreateType();
    }
}
