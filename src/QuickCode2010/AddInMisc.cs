using Microsoft.Win32;

using EnvDTE;
using EnvDTE80;

namespace QuickCode2010
{
    public partial class AddIn
    {
    }
}
