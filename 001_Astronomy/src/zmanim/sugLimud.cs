/*
 * Three sugLimud kinds with explicit values 0 to 2.
 */
using System.Windows.Forms;

namespace zmanim
{
    public enum sugLimud {mishna=0, dafB=1, dafY=2 }
}
