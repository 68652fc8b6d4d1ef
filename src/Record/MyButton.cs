/*
 * A Button subclass with no added members or behaviour.
 */
using System.Windows.Forms;
namespace Record
{
    public class MyButton : Button
    {
    }
}
