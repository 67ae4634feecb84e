namespace ElnoVan.Properties
{
    public partial class Resources
    {
        public static string PAPERSRC_SIZE_A4LAND
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_A4LAND", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_A4PORT
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_A4PORT", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_A5
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_A5", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_A5_24HOLES
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_A5_24HOLES", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_A6
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_A6", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_AUTO
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_AUTO", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_B4
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_B4", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_B5
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_B5", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_B5LAND
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_B5LAND", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_B5PORT
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_B5PORT", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_B6
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_B6", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_BUSINESS_CARD
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_BUSINESS_CARD", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_C10
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_C10", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_CARD
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_CARD", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_CHOUKEI_3
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_CHOUKEI_3", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_CHOUKEI_4
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_CHOUKEI_4", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_CUSTOM
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_CUSTOM", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_ENVELOPE
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_ENVELOPE", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_ENVELOPE_C4
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_ENVELOPE_C4", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_ENVELOPE_C5
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_ENVELOPE_C5", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_ENVELOPE_C6
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_ENVELOPE_C6", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_ENVELOPE_DL
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_ENVELOPE_DL", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_EXE
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_EXE", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_EXE_725x1050IN
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_EXE_725x1050IN", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_F4
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_F4", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_GLG
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_GLG", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_GLT
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_GLT", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_HAGAKI
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_HAGAKI", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_HLETTER
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_HLETTER", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_INTB5
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_INTB5", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_KAKUKEI_2
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_KAKUKEI_2", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_KAKUKEI_20
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_KAKUKEI_20", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_KAKUKEI_3
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_KAKUKEI_3", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_KG
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_KG", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_L
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_L", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_LEDGER
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_LEDGER", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_LEGAL
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_LEGAL", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_LETTER
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_LETTER", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_LETTER_LAND
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_LETTER_LAND", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_LETTER_PORT
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_LETTER_PORT", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_MEXICO_OFICIO
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_MEXICO_OFICIO", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_MONACH
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_MONACH", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_OFICIO_9
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_OFICIO_9", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_QHAGAKI
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_QHAGAKI", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_SP1
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_SP1", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_SP2
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_SP2", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_SP3
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_SP3", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_SP4
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_SP4", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_SP5
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_SP5", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_SRA3
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_SRA3", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_US_B
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_US_B", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_WHAGAKI
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_WHAGAKI", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_YOUKEI_0
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_YOUKEI_0", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_YOUKEI_1
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_YOUKEI_1", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_YOUKEI_3
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_YOUKEI_3", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_YOUKEI_4
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_YOUKEI_4", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_YOUKEI_6
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_YOUKEI_6", resourceCulture);
            }
        }
        public static string PAPERSRC_SIZE_YOUKEI6_MONARCH
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_SIZE_YOUKEI6_MONARCH", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_3DMEDIA
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_3DMEDIA", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_BIZPLAIN
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_BIZPLAIN", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_BOND
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_BOND", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_COATED
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_COATED", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_COLOR
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_COLOR", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_DOUBLESIDEDESF
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_DOUBLESIDEDESF", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_DOUBLESIDEDGLOSS
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_DOUBLESIDEDGLOSS", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_DOUBLESIDEDSEMIGLOSS
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_DOUBLESIDEDSEMIGLOSS", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_DSMNP
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_DSMNP", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_DSMP
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_DSMP", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_ENVELOPE
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_ENVELOPE", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_ESF
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_ESF", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_ESFH
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_ESFH", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_ESFL
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_ESFL", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_EXTHICK
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_EXTHICK", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_GF
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_GF", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_GLOSSYHAGAKI
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_GLOSSYHAGAKI", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_GP
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_GP", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_HAGAKI
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_HAGAKI", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_HAGAKIATENA
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_HAGAKIATENA", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_HGP
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_HGP", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_HQ
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_HQ", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_IJHAGAKI
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_IJHAGAKI", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_IRONPAPER
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_IRONPAPER", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_LABEL
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_LABEL", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_LCPP
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_LCPP", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_LETTERHEAD
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_LETTERHEAD", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_MP
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_MP", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_MPHW
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_MPHW", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_OHP
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_OHP", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_PGPP
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_PGPP", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_PHOTOBIZCARD
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_PHOTOBIZCARD", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_PHOTOSTICKER
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_PHOTOSTICKER", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_PLAIN
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_PLAIN", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_PLAIN1
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_PLAIN1", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_PLAIN2
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_PLAIN2", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_PREPRINT
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_PREPRINT", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_PSPP
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_PSPP", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_RECYCLED
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_RECYCLED", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_RECYCLED2
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_RECYCLED2", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_RECYCLED3
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_RECYCLED3", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_SPECIAL
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_SPECIAL", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_SUPERTHICK
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_SUPERTHICK", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_SYNTHETIC
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_SYNTHETIC", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_THICK
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_THICK", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_THICK_1
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_THICK_1", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_THICK_2
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_THICK_2", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_THICK_3
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_THICK_3", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_THICK_4
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_THICK_4", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_THIN
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_THIN", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_UGPP
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_UGPP", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_UNSPECIFIED
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_UNSPECIFIED", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_UPPPL
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_UPPPL", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_VELVETFINEARTPAPER
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_VELVETFINEARTPAPER", resourceCulture);
            }
        }
        public static string PAPERSRC_TYPE_WRISTBAND
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_TYPE_WRISTBAND", resourceCulture);
            }
        }
        public static string PAPERSRC_UNIT_INCH
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_UNIT_INCH", resourceCulture);
            }
        }
        public static string PAPERSRC_UNIT_MM
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_UNIT_MM", resourceCulture);
            }
        }
        public static string PAPERSRC_USERDEFINED_HEIGHT
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_USERDEFINED_HEIGHT", resourceCulture);
            }
        }
        public static string PAPERSRC_USERDEFINED_NAME
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_USERDEFINED_NAME", resourceCulture);
            }
        }
        public static string PAPERSRC_USERDEFINED_PRESET
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_USERDEFINED_PRESET", resourceCulture);
            }
        }
        public static string PAPERSRC_USERDEFINED_UNIT
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_USERDEFINED_UNIT", resourceCulture);
            }
        }
        public static string PAPERSRC_USERDEFINED_WIDTH
        {
            get
            {
                return ResourceManager.GetString("PAPERSRC_USERDEFINED_WIDTH", resourceCulture);
            }
        }
        public static string PCL_CR
        {
            get
            {
                return ResourceManager.GetString("PCL_CR", resourceCulture);
            }
        }
        public static string PCL_FONTNUMBER
        {
            get
            {
                return ResourceManager.GetString("PCL_FONTNUMBER", resourceCulture);
            }
        }
        public static string PCL_FONTSOURCE
        {
            get
            {
                return ResourceManager.GetString("PCL_FONTSOURCE", resourceCulture);
            }
        }
        public static string PCL_FONTSOURCE_DOWNLOAD
        {
            get
            {
                return ResourceManager.GetString("PCL_FONTSOURCE_DOWNLOAD", resourceCulture);
            }
        }
        public static string PCL_FONTSOURCE_RESIDENT
        {
            get
            {
                return ResourceManager.GetString("PCL_FONTSOURCE_RESIDENT", resourceCulture);
            }
        }
        public static string PCL_FORM
        {
            get
            {
                return ResourceManager.GetString("PCL_FORM", resourceCulture);
            }
        }
        public static string PCL_HEIGHT
        {
            get
            {
                return ResourceManager.GetString("PCL_HEIGHT", resourceCulture);
            }
        }
        public static string PCL_LF
        {
            get
            {
                return ResourceManager.GetString("PCL_LF", resourceCulture);
            }
        }
        public static string PCL_PITCH
        {
            get
            {
                return ResourceManager.GetString("PCL_PITCH", resourceCulture);
            }
        }
        public static string PCL_SETTING_GRP
        {
            get
            {
                return ResourceManager.GetString("PCL_SETTING_GRP", resourceCulture);
            }
        }
        public static string PCL_SYMSET
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET", resourceCulture);
            }
        }
        public static string PCL_SYMSET_1
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_1", resourceCulture);
            }
        }
        public static string PCL_SYMSET_10
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_10", resourceCulture);
            }
        }
        public static string PCL_SYMSET_11
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_11", resourceCulture);
            }
        }
        public static string PCL_SYMSET_12
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_12", resourceCulture);
            }
        }
        public static string PCL_SYMSET_13
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_13", resourceCulture);
            }
        }
        public static string PCL_SYMSET_14
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_14", resourceCulture);
            }
        }
        public static string PCL_SYMSET_15
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_15", resourceCulture);
            }
        }
        public static string PCL_SYMSET_16
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_16", resourceCulture);
            }
        }
        public static string PCL_SYMSET_17
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_17", resourceCulture);
            }
        }
        public static string PCL_SYMSET_18
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_18", resourceCulture);
            }
        }
        public static string PCL_SYMSET_19
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_19", resourceCulture);
            }
        }
        public static string PCL_SYMSET_2
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_2", resourceCulture);
            }
        }
        public static string PCL_SYMSET_20
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_20", resourceCulture);
            }
        }
        public static string PCL_SYMSET_21
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_21", resourceCulture);
            }
        }
        public static string PCL_SYMSET_22
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_22", resourceCulture);
            }
        }
        public static string PCL_SYMSET_23
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_23", resourceCulture);
            }
        }
        public static string PCL_SYMSET_24
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_24", resourceCulture);
            }
        }
        public static string PCL_SYMSET_25
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_25", resourceCulture);
            }
        }
        public static string PCL_SYMSET_26
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_26", resourceCulture);
            }
        }
        public static string PCL_SYMSET_27
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_27", resourceCulture);
            }
        }
        public static string PCL_SYMSET_28
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_28", resourceCulture);
            }
        }
        public static string PCL_SYMSET_29
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_29", resourceCulture);
            }
        }
        public static string PCL_SYMSET_3
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_3", resourceCulture);
            }
        }
        public static string PCL_SYMSET_30
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_30", resourceCulture);
            }
        }
        public static string PCL_SYMSET_31
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_31", resourceCulture);
            }
        }
        public static string PCL_SYMSET_32
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_32", resourceCulture);
            }
        }
        public static string PCL_SYMSET_33
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_33", resourceCulture);
            }
        }
        public static string PCL_SYMSET_4
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_4", resourceCulture);
            }
        }
        public static string PCL_SYMSET_5
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_5", resourceCulture);
            }
        }
        public static string PCL_SYMSET_6
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_6", resourceCulture);
            }
        }
        public static string PCL_SYMSET_65
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_65", resourceCulture);
            }
        }
        public static string PCL_SYMSET_66
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_66", resourceCulture);
            }
        }
        public static string PCL_SYMSET_67
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_67", resourceCulture);
            }
        }
        public static string PCL_SYMSET_69
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_69", resourceCulture);
            }
        }
        public static string PCL_SYMSET_7
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_7", resourceCulture);
            }
        }
        public static string PCL_SYMSET_72
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_72", resourceCulture);
            }
        }
        public static string PCL_SYMSET_73
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_73", resourceCulture);
            }
        }
        public static string PCL_SYMSET_74
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_74", resourceCulture);
            }
        }
        public static string PCL_SYMSET_75
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_75", resourceCulture);
            }
        }
        public static string PCL_SYMSET_76
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_76", resourceCulture);
            }
        }
        public static string PCL_SYMSET_77
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_77", resourceCulture);
            }
        }
        public static string PCL_SYMSET_78
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_78", resourceCulture);
            }
        }
        public static string PCL_SYMSET_79
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_79", resourceCulture);
            }
        }
        public static string PCL_SYMSET_8
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_8", resourceCulture);
            }
        }
        public static string PCL_SYMSET_81
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_81", resourceCulture);
            }
        }
        public static string PCL_SYMSET_82
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_82", resourceCulture);
            }
        }
        public static string PCL_SYMSET_83
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_83", resourceCulture);
            }
        }
        public static string PCL_SYMSET_84
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_84", resourceCulture);
            }
        }
        public static string PCL_SYMSET_85
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_85", resourceCulture);
            }
        }
        public static string PCL_SYMSET_86
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_86", resourceCulture);
            }
        }
        public static string PCL_SYMSET_87
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_87", resourceCulture);
            }
        }
        public static string PCL_SYMSET_88
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_88", resourceCulture);
            }
        }
        public static string PCL_SYMSET_89
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_89", resourceCulture);
            }
        }
        public static string PCL_SYMSET_9
        {
            get
            {
                return ResourceManager.GetString("PCL_SYMSET_9", resourceCulture);
            }
        }
    }
}
