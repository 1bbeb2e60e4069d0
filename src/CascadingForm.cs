/*
 * Positions a form manually before showing it: centred on the SessionRecovery.Instance size when
 * at most two forms are open, else cascaded from the lowest other CascadingForm, and put at 0,0 if
 * it would not fit inside that size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using asiakashallinta;

public class CascadingForm : BrivavikFormPohja
{
    public void ShowCascaded()
    {
        int kulma_x = 0;
        int kulma_y = 0;
        this.StartPosition = FormStartPosition.Manual;

        // Example: 1200x900 bounds and a 400x300 form give x 400, y (int)(900/2.25) - 150 = 250.
        if (Application.OpenForms.Count <= 2)
        {
            kulma_x = (SessionRecovery.Instance.Size.Width / 2) - (this.Size.Width / 2);
            kulma_y = (int)(SessionRecovery.Instance.Size.Height / 2.25) - (this.Size.Height / 2);
        }
        else
        {
            int lagest = -30;

            foreach (Form form in Application.OpenForms)
            {
                // Only direct subclasses count; the one with largest Y gives the spot 10 right, 30
                // down.
                if (form != this && form.GetType().BaseType == typeof(CascadingForm))
                {
                    if (form.Location.Y > lagest)
                    {
                        lagest = form.Location.Y;
                        kulma_y = form.Location.Y + 30;
                        kulma_x = form.Location.X + 10;
                    }
                }
            }
        }

        if ((kulma_x + this.Size.Width < SessionRecovery.Instance.Size.Width - 30) &&
            (kulma_y + this.Size.Height < SessionRecovery.Instance.Size.Height - 152))
        {
        }
        else
        {
            kulma_x = 0;
            kulma_y = 0;
        }
        this.Location = new Point(kulma_x, kulma_y);
        base.Show();
    }
}
