/*
 * Holds the viewer's shared static state and lookups. Assembly metadata is read through
 * reflection. Fixed extension lists sort image files into all supported, standard and vector
 * formats. Parallel key and text arrays serve localization, alongside fields that track
 * thumbnails, the open image, printing and connectivity. Text_Get ties one of these array pairs
 * together by index.
 */
namespace AVIF_WebP_Image_Viewer;

using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

using ImageMagick;

class ViewerSettings
{
    #region Assembly Attribute Accessors

    /// <summary>
    /// Uses the first AssemblyTitle attribute when its title is non-empty. Otherwise it falls back
    /// to the assembly's CodeBase file name without extension, so a CodeBase ending in "Viewer.exe"
    /// yields "Viewer".
    /// </summary>
    public static string AssemblyTitle
    {
        get
        {
            object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
            if (attributes.Length > 0)
            {
                AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                if (titleAttribute.Title != "")
                {
                    return titleAttribute.Title;
                }
            }
            return Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
        }
    }

    public static string AssemblyVersion
    {
        get
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
    }

    /// <summary>
    /// Returns the empty string when no product attribute is present; only the first attribute is
    /// read.
    /// </summary>
    public static string AssemblyProduct
    {
        get
        {
            object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
            if (attributes.Length == 0)
            {
                return "";
            }
            return ((AssemblyProductAttribute)attributes[0]).Product;
        }
    }

    /// <summary>
    /// Same pattern as AssemblyProduct: empty string when the attribute is absent.
    /// </summary>
    public static string AssemblyCopyright
    {
        get
        {
            object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
            if (attributes.Length == 0)
            {
                return "";
            }
            return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
        }
    }

    #endregion

    #region Const Field

    /// <summary>
    /// Entries are upper-case with a leading dot, and List.Contains compares strings
    /// case-sensitively. A lookup therefore only matches an extension given in that same form, such
    /// as ".PNG".
    /// </summary>
    public static readonly List<string> ImageExtensions = new()
    {
        ".AI",
        ".AVIF",
        ".BMP",
        ".CUR",
        ".DDS",
        ".EPS",
        ".EXR",
        ".GIF",
        ".HDR",
        ".HEIC",
        ".HEIF",
        ".ICO",
        ".JPG",
        ".JPE",
        ".JPEG",
        ".JFIF",
        ".JP2",
        ".JPX",
        ".J2K",
        ".J2C",
        ".JPF",
        ".JXL",
        ".MNG",
        ".PAM",
        ".PCX",
        ".PDF",
        ".PES",
        ".PFM",
        ".PICT",
        ".PIC",
        ".PCT",
        ".PNG",
        ".PNM",
        ".PPM",
        ".PSD",
        ".PSB",
        ".PDD",
        ".RAW",
        ".CR2",
        ".CR3",
        ".CRW",
        ".RAF",
        ".RWL",
        ".DNG",
        ".NEF",
        ".NRW",
        ".ORF",
        ".RW2",
        ".PEF",
        ".ARW",
        ".SR2",
        ".SRF",
        ".SVG",
        ".TGA",
        ".ICB",
        ".VDA",
        ".VST",
        ".TIFF",
        ".TIF",
        ".WEBP",
        ".XBM",
        ".XCF",
        ".XPM"
    };

    /// <summary>
    /// Every entry here also appears in ImageExtensions, so a standard extension is always a
    /// supported one.
    /// </summary>
    public static string[] ImageExtensions_Standard = new string[]
    {
        ".BMP",
        ".GIF",
        ".JPG",
        ".JPE",
        ".JPEG",
        ".JFIF",
        ".PNG",
        ".TIFF",
        ".TIF"
    };
    /// <summary>
    /// These three formats are also members of ImageExtensions.
    /// </summary>
    public static string[] ImageExtensions_vector = new string[]
    {
        ".AI",
        ".EPS",
        ".PDF"
    };

    #region Thumbnail

    public static string IWAconvini = "AWI_Viewer.ini";
    /// <summary>
    /// Thumbnail_FileName and Thumbnail_Path stay null until assigned; Thumbnail_Count is the index
    /// of the last entry in use, which Form1_Load starts at -1.
    /// </summary>
    public static string[]? Thumbnail_FileName;
    public static string[]? Thumbnail_Path;
    public static int Thumbnail_Count;

    public static string Language = "";
    public static string[]? Message;
    public static int Display_time = 10;
    public static string[]? Msg_String;

    public static string[]? Items;
    public static string[]? Itm_String;
    /// <summary>
    /// Text holds keys and Text_String the texts at the same indexes. Text_Get depends on the two
    /// arrays staying aligned, index for index.
    /// </summary>
    public static string[]? Text;
    public static string[]? Text_String;

    public static string ThumbnailFolder = "AWI_Viewer_Thumbnail";
    #endregion
    #endregion
    #region Field

    public static int Message_Count = 0;
    public static int Items_Count = 0;
    public static int Text_Count = 0;
    public static bool Update_confirmation = true;
    public static bool Ghostscript_confirmation = false;
    /// <summary>
    /// Nullable and null at start, so readers must check it before use.
    /// </summary>
    public static MagickImage? ImageFile = null;
    public static string? ImageFilePath;
    public static string? PrinterName = "";
    public static bool Internet_connection = true;
    public static string LocalAppData = "";
    #endregion

    /// <summary>
    /// The text of key in the language file's [Text] section, or the English text when the
    /// section has no such key.
    /// </summary>
    public static string Text_Get(string key, string english)
    {
        // A null Text becomes an empty array, so IndexOf gives -1 and the English fallback is
        // returned. Matching is exact and case-sensitive, and the first duplicate wins. With Text
        // = {"Open","Save"}, key "Save" gives index 1 and returns Text_String[1].
        int i = Array.IndexOf(Text ?? new string[0], key);
        return i != -1 ? Text_String[i] : english;
    }
}
