// STAND-IN for Microsoft.Office.Interop.Word (the Word PIA). Word is not rebuilt: the code only
// imports the namespace (using / alias) and uses nothing from it. One internal placeholder type makes
// the namespace exist in the compiled stub assembly. Do not add public types here: files import this
// namespace together with Microsoft.Office.Interop.Excel and System.Data, so names such as
// Application, Range, Font or Table would become ambiguous.
namespace Microsoft.Office.Interop.Word
{
    internal static class WordPlaceholder { }
}
