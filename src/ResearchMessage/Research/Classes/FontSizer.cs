/*
 * Keeps font size as text: a shared static Current, null until assigned, and a fixed Default.
 */
using System.Windows.Forms;

namespace ResearchMessage.Research.Classes
{
    struct FontSizer
    {
        public static string Current;
        public const string Default = "7.5";
    }
}
