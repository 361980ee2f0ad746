/*
 * Declares COM-visible interfaces with fixed GUIDs. A GUID is the COM identity of its interface,
 * so changing one stops clients bound to the old GUID from finding the interface.
 */
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    // Interfaces that are only implemented (never called through); no members needed

    [ComVisible(true)]
    [GuidAttribute("8B10A435-688D-496D-973C-6A4D1A8B206E")]
    public interface IAudioSoundRecorderApiObj
    {
    }

    /// <summary>
    /// InterfaceIsIDispatch exposes this interface only through IDispatch late binding; the others
    /// keep the default dual form.
    /// </summary>
    [ComVisible(true)]
    [GuidAttribute("69C060E7-C5E1-4A7E-9390-5F33A958B351")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICOMComponentEvents
    {
    }

    [ComVisible(true)]
    [GuidAttribute("BEC3AC9B-E5C2-42FA-B303-89258ED0158B")]
    public interface IVUMeter
    {
    }

    [ComVisible(true)]
    [GuidAttribute("EBE638B2-EC1F-4E01-8CFF-032DF5DB3E35")]
    public interface IWaveformAnalyzer
    {
    }

    [ComVisible(true)]
    [GuidAttribute("10C3FF0C-4D5B-4F6D-A6E1-4752E1C020D3")]
    public interface IWaveformScroller
    {
    }

    [ComVisible(true)]
    [GuidAttribute("AB2FB543-F1C5-4E17-B20D-BEE42F210DD7")]
    public interface IZipMan
    {
    }
}
