/*
 * Wraps a single WPF brush in a value type.
 */
using System.Windows.Media;

namespace GameSupport.Models;

public struct DataColor
{
    public Brush Color { get; set; }
}
