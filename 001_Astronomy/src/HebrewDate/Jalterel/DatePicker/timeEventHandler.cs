/*
 * Two delegate types: one passes a child and a parent, the other passes endDateEventArgs.
 */
using System;
using HebrewDate.Louah;

namespace HebrewDate.Jalterel.DatePicker
{
    public delegate void timeEventHandler(object child, object parent, EventArgs e);
    public delegate void MinMaxEventHandler(object parent, endDateEventArgs e);
}
