using System;
using System.Windows.Forms;
using System.Reflection;



public static class DataGridViewExtensions {
    // extension method for the DataGridView to turn on DoubleBuffered
    public static void SetDoubleBuffered(this DataGridView dgv, bool setting) {
        Type dgvType = dgv.GetType();
        // DoubleBuffered is protected, so it is reached only through reflection on the runtime
        // type.
        PropertyInfo pi = dgvType.GetProperty("DoubleBuffered",
            BindingFlags.Instance | BindingFlags.NonPublic);
        pi.SetValue(dgv, setting, null);
    }

    // access by calling "DataGridView1.SetDoubleBuffered(true);"
}
