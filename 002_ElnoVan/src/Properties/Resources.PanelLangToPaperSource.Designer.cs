namespace ElnoVan.Properties {
    public partial class Resources {
        
        public static string PANEL_LANG_SW {
            get {
                return ResourceManager.GetString("PANEL_LANG_SW", resourceCulture);
            }
        }
        
        public static string PANEL_LANG_TH {
            get {
                return ResourceManager.GetString("PANEL_LANG_TH", resourceCulture);
            }
        }
        
        public static string PANEL_LANG_TK {
            get {
                return ResourceManager.GetString("PANEL_LANG_TK", resourceCulture);
            }
        }
        
        public static string PANEL_LANG_TR {
            get {
                return ResourceManager.GetString("PANEL_LANG_TR", resourceCulture);
            }
        }
        
        public static string PANEL_LANG_UK {
            get {
                return ResourceManager.GetString("PANEL_LANG_UK", resourceCulture);
            }
        }
        
        public static string PANEL_LANG_UZ {
            get {
                return ResourceManager.GetString("PANEL_LANG_UZ", resourceCulture);
            }
        }
        
        public static string PANEL_LANG_VI {
            get {
                return ResourceManager.GetString("PANEL_LANG_VI", resourceCulture);
            }
        }
        
        public static string PANEL_LANG_ZHCN {
            get {
                return ResourceManager.GetString("PANEL_LANG_ZHCN", resourceCulture);
            }
        }
        
        public static string PANEL_LANG_ZHTW {
            get {
                return ResourceManager.GetString("PANEL_LANG_ZHTW", resourceCulture);
            }
        }
        
        public static string PANEL_PRESETS {
            get {
                return ResourceManager.GetString("PANEL_PRESETS", resourceCulture);
            }
        }
        
        public static string PANEL_PRESETS_SPECIFYFAVORITEPAGE {
            get {
                return ResourceManager.GetString("PANEL_PRESETS_SPECIFYFAVORITEPAGE", resourceCulture);
            }
        }
        
        public static string PAPEREJECT_FINISHER_ALIGNMENT_PRIORITY {
            get {
                return ResourceManager.GetString("PAPEREJECT_FINISHER_ALIGNMENT_PRIORITY", resourceCulture);
            }
        }
        
        public static string PAPEREJECT_FINISHER_FEEDIMPROVEMENT {
            get {
                return ResourceManager.GetString("PAPEREJECT_FINISHER_FEEDIMPROVEMENT", resourceCulture);
            }
        }
        
        public static string PAPEREJECT_FINISHER_JOBSEPARATE {
            get {
                return ResourceManager.GetString("PAPEREJECT_FINISHER_JOBSEPARATE", resourceCulture);
            }
        }
        
        public static string PAPEREJECT_FINISHER_NOISE_REDUCTION {
            get {
                return ResourceManager.GetString("PAPEREJECT_FINISHER_NOISE_REDUCTION", resourceCulture);
            }
        }
        
        public static string PAPEREJECT_FINISHER_OUTPUTALIGNMENT {
            get {
                return ResourceManager.GetString("PAPEREJECT_FINISHER_OUTPUTALIGNMENT", resourceCulture);
            }
        }
        
        public static string PAPEREJECT_FINISHER_OUTPUTFAN {
            get {
                return ResourceManager.GetString("PAPEREJECT_FINISHER_OUTPUTFAN", resourceCulture);
            }
        }
        
        public static string PAPEREJECT_FINISHERGRP {
            get {
                return ResourceManager.GetString("PAPEREJECT_FINISHERGRP", resourceCulture);
            }
        }
        
        public static string PAPEREJECT_FUNC_COPY {
            get {
                return ResourceManager.GetString("PAPEREJECT_FUNC_COPY", resourceCulture);
            }
        }
        
        public static string PAPEREJECT_FUNC_COPY_FOR_DETAIL {
            get {
                return ResourceManager.GetString("PAPEREJECT_FUNC_COPY_FOR_DETAIL", resourceCulture);
            }
        }
        
        public static string PAPEREJECT_FUNC_FAX {
            get {
                return ResourceManager.GetString("PAPEREJECT_FUNC_FAX", resourceCulture);
            }
        }
        
        public static string PAPEREJECT_FUNC_FAX_FOR_DETAIL {
            get {
                return ResourceManager.GetString("PAPEREJECT_FUNC_FAX_FOR_DETAIL", resourceCulture);
            }
        }
        
        public static string PAPEREJECT_FUNC_OTHER {
            get {
                return ResourceManager.GetString("PAPEREJECT_FUNC_OTHER", resourceCulture);
            }
        }
        
        public static string PAPEREJECT_FUNC_OTHER_FOR_DETAIL {
            get {
                return ResourceManager.GetString("PAPEREJECT_FUNC_OTHER_FOR_DETAIL", resourceCulture);
            }
        }
        
        public static string PAPEREJECT_OUTPUT_FACEDOWN {
            get {
                return ResourceManager.GetString("PAPEREJECT_OUTPUT_FACEDOWN", resourceCulture);
            }
        }
        
        public static string PAPEREJECT_OUTPUT_FACEDOWN2 {
            get {
                return ResourceManager.GetString("PAPEREJECT_OUTPUT_FACEDOWN2", resourceCulture);
            }
        }
        
        public static string PAPEREJECT_OUTPUT_FACEUP {
            get {
                return ResourceManager.GetString("PAPEREJECT_OUTPUT_FACEUP", resourceCulture);
            }
        }
        
        public static string PAPEREJECT_OUTPUT_FINISHERINNER {
            get {
                return ResourceManager.GetString("PAPEREJECT_OUTPUT_FINISHERINNER", resourceCulture);
            }
        }
        
        public static string PAPEREJECT_OUTPUT_FINISHERLOW {
            get {
                return ResourceManager.GetString("PAPEREJECT_OUTPUT_FINISHERLOW", resourceCulture);
            }
        }
        
        public static string PAPEREJECT_OUTPUT_FINISHERSMALL {
            get {
                return ResourceManager.GetString("PAPEREJECT_OUTPUT_FINISHERSMALL", resourceCulture);
            }
        }
        
        public static string PAPEREJECT_OUTPUT_FINISHERTOP {
            get {
                return ResourceManager.GetString("PAPEREJECT_OUTPUT_FINISHERTOP", resourceCulture);
            }
        }
        
        public static string PAPEREJECT_OUTPUT_FINISHERUP {
            get {
                return ResourceManager.GetString("PAPEREJECT_OUTPUT_FINISHERUP", resourceCulture);
            }
        }
        
        public static string PAPEREJECT_OUTPUTGRP {
            get {
                return ResourceManager.GetString("PAPEREJECT_OUTPUTGRP", resourceCulture);
            }
        }
        
        public static string PAPERSIZE_AUTO {
            get {
                return ResourceManager.GetString("PAPERSIZE_AUTO", resourceCulture);
            }
        }
        
        public static string PAPERSIZE_ENVELOPE_C5 {
            get {
                return ResourceManager.GetString("PAPERSIZE_ENVELOPE_C5", resourceCulture);
            }
        }
        
        public static string PAPERSIZE_ENVELOPE_C6 {
            get {
                return ResourceManager.GetString("PAPERSIZE_ENVELOPE_C6", resourceCulture);
            }
        }
        
        public static string PAPERSIZE_ENVELOPE_COMMERCIAL10 {
            get {
                return ResourceManager.GetString("PAPERSIZE_ENVELOPE_COMMERCIAL10", resourceCulture);
            }
        }
        
        public static string PAPERSIZE_ENVELOPE_F4 {
            get {
                return ResourceManager.GetString("PAPERSIZE_ENVELOPE_F4", resourceCulture);
            }
        }
        
        public static string PAPERSIZE_ENVELOPE_GOVERNMENT_LETTER {
            get {
                return ResourceManager.GetString("PAPERSIZE_ENVELOPE_GOVERNMENT_LETTER", resourceCulture);
            }
        }
        
        public static string PAPERSIZE_ENVELOPE_INTERNATIONAL_B5 {
            get {
                return ResourceManager.GetString("PAPERSIZE_ENVELOPE_INTERNATIONAL_B5", resourceCulture);
            }
        }
        
        public static string PAPERSIZE_EXECUTIVE {
            get {
                return ResourceManager.GetString("PAPERSIZE_EXECUTIVE", resourceCulture);
            }
        }
        
        public static string PAPERSIZE_HALF_LETTER {
            get {
                return ResourceManager.GetString("PAPERSIZE_HALF_LETTER", resourceCulture);
            }
        }
        
        public static string PAPERSIZE_LEDGER {
            get {
                return ResourceManager.GetString("PAPERSIZE_LEDGER", resourceCulture);
            }
        }
        
        public static string PAPERSIZE_LEGAL {
            get {
                return ResourceManager.GetString("PAPERSIZE_LEGAL", resourceCulture);
            }
        }
        
        public static string PAPERSIZE_LETTER {
            get {
                return ResourceManager.GetString("PAPERSIZE_LETTER", resourceCulture);
            }
        }
        
        public static string PAPERSIZE_LETTER_LANDSCAPE {
            get {
                return ResourceManager.GetString("PAPERSIZE_LETTER_LANDSCAPE", resourceCulture);
            }
        }
        
        public static string PAPERSIZE_LETTER_PORTRAIT {
            get {
                return ResourceManager.GetString("PAPERSIZE_LETTER_PORTRAIT", resourceCulture);
            }
        }

        public static string PAPERSRC_AUTO_SELECT {
            get {
                return ResourceManager.GetString("PAPERSRC_AUTO_SELECT", resourceCulture);
            }
        }
        
        public static string PAPERSRC_AUTO_SELECT_COPY {
            get {
                return ResourceManager.GetString("PAPERSRC_AUTO_SELECT_COPY", resourceCulture);
            }
        }
        
        public static string PAPERSRC_AUTO_SELECT_FAX {
            get {
                return ResourceManager.GetString("PAPERSRC_AUTO_SELECT_FAX", resourceCulture);
            }
        }
        
        public static string PAPERSRC_AUTO_SELECT_OTHER {
            get {
                return ResourceManager.GetString("PAPERSRC_AUTO_SELECT_OTHER", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE1_AUTOSET {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE1_AUTOSET", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE1_GRP {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE1_GRP", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE1_PREPUNCHED {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE1_PREPUNCHED", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE1_SIZE {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE1_SIZE", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE1_SIZEDETECT {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE1_SIZEDETECT", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE1_TYPE {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE1_TYPE", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE1_USERDEFHEIGHT {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE1_USERDEFHEIGHT", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE1_USERDEFUNIT {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE1_USERDEFUNIT", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE1_USERDEFWIDTH {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE1_USERDEFWIDTH", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE2_AUTOSET {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE2_AUTOSET", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE2_GRP {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE2_GRP", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE2_PREPUNCHED {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE2_PREPUNCHED", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE2_SIZE {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE2_SIZE", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE2_SIZEDETECT {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE2_SIZEDETECT", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE2_TYPE {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE2_TYPE", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE2_USERDEFHEIGHT {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE2_USERDEFHEIGHT", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE2_USERDEFUNIT {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE2_USERDEFUNIT", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE2_USERDEFWIDTH {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE2_USERDEFWIDTH", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE3_AUTOSET {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE3_AUTOSET", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE3_GRP {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE3_GRP", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE3_PREPUNCHED {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE3_PREPUNCHED", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE3_SIZE {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE3_SIZE", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE3_SIZEDETECT {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE3_SIZEDETECT", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE3_TYPE {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE3_TYPE", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE3_USERDEFHEIGHT {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE3_USERDEFHEIGHT", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE3_USERDEFUNIT {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE3_USERDEFUNIT", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE3_USERDEFWIDTH {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE3_USERDEFWIDTH", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE4_AUTOSET {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE4_AUTOSET", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE4_GRP {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE4_GRP", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE4_PREPUNCHED {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE4_PREPUNCHED", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE4_SIZE {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE4_SIZE", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE4_SIZEDETECT {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE4_SIZEDETECT", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE4_TYPE {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE4_TYPE", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE4_USERDEFHEIGHT {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE4_USERDEFHEIGHT", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE4_USERDEFUNIT {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE4_USERDEFUNIT", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE4_USERDEFWIDTH {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE4_USERDEFWIDTH", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE5_AUTOSET {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE5_AUTOSET", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE5_GRP {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE5_GRP", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE5_PREPUNCHED {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE5_PREPUNCHED", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE5_SIZE {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE5_SIZE", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE5_SIZEDETECT {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE5_SIZEDETECT", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE5_TYPE {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE5_TYPE", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE5_USERDEFHEIGHT {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE5_USERDEFHEIGHT", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE5_USERDEFUNIT {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE5_USERDEFUNIT", resourceCulture);
            }
        }
        
        public static string PAPERSRC_CASSETTE5_USERDEFWIDTH {
            get {
                return ResourceManager.GetString("PAPERSRC_CASSETTE5_USERDEFWIDTH", resourceCulture);
            }
        }
        
        public static string PAPERSRC_FRONTASF_GRP {
            get {
                return ResourceManager.GetString("PAPERSRC_FRONTASF_GRP", resourceCulture);
            }
        }
        
        public static string PAPERSRC_FRONTASF_PREPUNCHED {
            get {
                return ResourceManager.GetString("PAPERSRC_FRONTASF_PREPUNCHED", resourceCulture);
            }
        }
        
        public static string PAPERSRC_FRONTASF_SIZE {
            get {
                return ResourceManager.GetString("PAPERSRC_FRONTASF_SIZE", resourceCulture);
            }
        }
        
        public static string PAPERSRC_FRONTASF_TYPE {
            get {
                return ResourceManager.GetString("PAPERSRC_FRONTASF_TYPE", resourceCulture);
            }
        }
        
        public static string PAPERSRC_FRONTASF_USERDEFHEIGHT {
            get {
                return ResourceManager.GetString("PAPERSRC_FRONTASF_USERDEFHEIGHT", resourceCulture);
            }
        }
        
        public static string PAPERSRC_FRONTASF_USERDEFUNIT {
            get {
                return ResourceManager.GetString("PAPERSRC_FRONTASF_USERDEFUNIT", resourceCulture);
            }
        }
        
        public static string PAPERSRC_FRONTASF_USERDEFWIDTH {
            get {
                return ResourceManager.GetString("PAPERSRC_FRONTASF_USERDEFWIDTH", resourceCulture);
            }
        }
        
        public static string PAPERSRC_FRONTMF_GRP {
            get {
                return ResourceManager.GetString("PAPERSRC_FRONTMF_GRP", resourceCulture);
            }
        }
        
        public static string PAPERSRC_FRONTMF_PREPUNCHED {
            get {
                return ResourceManager.GetString("PAPERSRC_FRONTMF_PREPUNCHED", resourceCulture);
            }
        }
        
        public static string PAPERSRC_FRONTMF_SIZE {
            get {
                return ResourceManager.GetString("PAPERSRC_FRONTMF_SIZE", resourceCulture);
            }
        }
        
        public static string PAPERSRC_FRONTMF_TYPE {
            get {
                return ResourceManager.GetString("PAPERSRC_FRONTMF_TYPE", resourceCulture);
            }
        }
        
        public static string PAPERSRC_FRONTMF_USERDEFHEIGHT {
            get {
                return ResourceManager.GetString("PAPERSRC_FRONTMF_USERDEFHEIGHT", resourceCulture);
            }
        }
        
        public static string PAPERSRC_FRONTMF_USERDEFUNIT {
            get {
                return ResourceManager.GetString("PAPERSRC_FRONTMF_USERDEFUNIT", resourceCulture);
            }
        }
        
        public static string PAPERSRC_FRONTMF_USERDEFWIDTH {
            get {
                return ResourceManager.GetString("PAPERSRC_FRONTMF_USERDEFWIDTH", resourceCulture);
            }
        }
        
        public static string PAPERSRC_FUNC_COPY {
            get {
                return ResourceManager.GetString("PAPERSRC_FUNC_COPY", resourceCulture);
            }
        }
        
        public static string PAPERSRC_FUNC_FAX {
            get {
                return ResourceManager.GetString("PAPERSRC_FUNC_FAX", resourceCulture);
            }
        }
        
        public static string PAPERSRC_FUNC_OTHER {
            get {
                return ResourceManager.GetString("PAPERSRC_FUNC_OTHER", resourceCulture);
            }
        }
        
        public static string PAPERSRC_HIGHCAPACITYF_GRP {
            get {
                return ResourceManager.GetString("PAPERSRC_HIGHCAPACITYF_GRP", resourceCulture);
            }
        }
        
        public static string PAPERSRC_HIGHCAPACITYF_PREPUNCHED {
            get {
                return ResourceManager.GetString("PAPERSRC_HIGHCAPACITYF_PREPUNCHED", resourceCulture);
            }
        }
        
        public static string PAPERSRC_HIGHCAPACITYF_SIZE {
            get {
                return ResourceManager.GetString("PAPERSRC_HIGHCAPACITYF_SIZE", resourceCulture);
            }
        }
        
        public static string PAPERSRC_HIGHCAPACITYF_TYPE {
            get {
                return ResourceManager.GetString("PAPERSRC_HIGHCAPACITYF_TYPE", resourceCulture);
            }
        }
        
        public static string PAPERSRC_MPCASSETTE_GRP {
            get {
                return ResourceManager.GetString("PAPERSRC_MPCASSETTE_GRP", resourceCulture);
            }
        }
        
        public static string PAPERSRC_MPCASSETTE_PREPUNCHED {
            get {
                return ResourceManager.GetString("PAPERSRC_MPCASSETTE_PREPUNCHED", resourceCulture);
            }
        }
        
        public static string PAPERSRC_MPCASSETTE_SIZE {
            get {
                return ResourceManager.GetString("PAPERSRC_MPCASSETTE_SIZE", resourceCulture);
            }
        }
        
        public static string PAPERSRC_MPCASSETTE_TYPE {
            get {
                return ResourceManager.GetString("PAPERSRC_MPCASSETTE_TYPE", resourceCulture);
            }
        }
        
        public static string PAPERSRC_MPTRAY_AUTOSET {
            get {
                return ResourceManager.GetString("PAPERSRC_MPTRAY_AUTOSET", resourceCulture);
            }
        }
        
        public static string PAPERSRC_MPTRAY_GRP {
            get {
                return ResourceManager.GetString("PAPERSRC_MPTRAY_GRP", resourceCulture);
            }
        }
        
        public static string PAPERSRC_MPTRAY_PREPUNCHED {
            get {
                return ResourceManager.GetString("PAPERSRC_MPTRAY_PREPUNCHED", resourceCulture);
            }
        }
        
        public static string PAPERSRC_MPTRAY_SIZE {
            get {
                return ResourceManager.GetString("PAPERSRC_MPTRAY_SIZE", resourceCulture);
            }
        }
        
        public static string PAPERSRC_MPTRAY_TYPE {
            get {
                return ResourceManager.GetString("PAPERSRC_MPTRAY_TYPE", resourceCulture);
            }
        }
        
        public static string PAPERSRC_PREPUNCHED {
            get {
                return ResourceManager.GetString("PAPERSRC_PREPUNCHED", resourceCulture);
            }
        }
        
        public static string PAPERSRC_PREPUNCHED_CAUTION {
            get {
                return ResourceManager.GetString("PAPERSRC_PREPUNCHED_CAUTION", resourceCulture);
            }
        }
        
        public static string PAPERSRC_REARASF_GRP {
            get {
                return ResourceManager.GetString("PAPERSRC_REARASF_GRP", resourceCulture);
            }
        }
        
        public static string PAPERSRC_REARASF_PREPUNCHED {
            get {
                return ResourceManager.GetString("PAPERSRC_REARASF_PREPUNCHED", resourceCulture);
            }
        }
        
        public static string PAPERSRC_REARASF_SIZE {
            get {
                return ResourceManager.GetString("PAPERSRC_REARASF_SIZE", resourceCulture);
            }
        }
        
        public static string PAPERSRC_REARASF_TYPE {
            get {
                return ResourceManager.GetString("PAPERSRC_REARASF_TYPE", resourceCulture);
            }
        }
        
        public static string PAPERSRC_REARASF_USERDEFHEIGHT {
            get {
                return ResourceManager.GetString("PAPERSRC_REARASF_USERDEFHEIGHT", resourceCulture);
            }
        }
        
        public static string PAPERSRC_REARASF_USERDEFUNIT {
            get {
                return ResourceManager.GetString("PAPERSRC_REARASF_USERDEFUNIT", resourceCulture);
            }
        }
        
        public static string PAPERSRC_REARASF_USERDEFWIDTH {
            get {
                return ResourceManager.GetString("PAPERSRC_REARASF_USERDEFWIDTH", resourceCulture);
            }
        }
        
        public static string PAPERSRC_REARMF_GRP {
            get {
                return ResourceManager.GetString("PAPERSRC_REARMF_GRP", resourceCulture);
            }
        }
        
        public static string PAPERSRC_REARMF_PREPUNCHED {
            get {
                return ResourceManager.GetString("PAPERSRC_REARMF_PREPUNCHED", resourceCulture);
            }
        }
        
        public static string PAPERSRC_REARMF_SIZE {
            get {
                return ResourceManager.GetString("PAPERSRC_REARMF_SIZE", resourceCulture);
            }
        }
        
        public static string PAPERSRC_REARMF_TYPE {
            get {
                return ResourceManager.GetString("PAPERSRC_REARMF_TYPE", resourceCulture);
            }
        }
        
        public static string PAPERSRC_REARMF_USERDEFHEIGHT {
            get {
                return ResourceManager.GetString("PAPERSRC_REARMF_USERDEFHEIGHT", resourceCulture);
            }
        }
        
        public static string PAPERSRC_REARMF_USERDEFUNIT {
            get {
                return ResourceManager.GetString("PAPERSRC_REARMF_USERDEFUNIT", resourceCulture);
            }
        }
        
        public static string PAPERSRC_REARMF_USERDEFWIDTH {
            get {
                return ResourceManager.GetString("PAPERSRC_REARMF_USERDEFWIDTH", resourceCulture);
            }
        }
        
        public static string PAPERSRC_SIDEASF_GRP {
            get {
                return ResourceManager.GetString("PAPERSRC_SIDEASF_GRP", resourceCulture);
            }
        }
        
        public static string PAPERSRC_SIDEASF_PREPUNCHED {
            get {
                return ResourceManager.GetString("PAPERSRC_SIDEASF_PREPUNCHED", resourceCulture);
            }
        }
        
        public static string PAPERSRC_SIDEASF_SIZE {
            get {
                return ResourceManager.GetString("PAPERSRC_SIDEASF_SIZE", resourceCulture);
            }
        }
        
        public static string PAPERSRC_SIDEASF_SIZEDETECT {
            get {
                return ResourceManager.GetString("PAPERSRC_SIDEASF_SIZEDETECT", resourceCulture);
            }
        }
        
        public static string PAPERSRC_SIDEASF_TYPE {
            get {
                return ResourceManager.GetString("PAPERSRC_SIDEASF_TYPE", resourceCulture);
            }
        }
        
        public static string PAPERSRC_SIDEASF_USERDEFHEIGHT {
            get {
                return ResourceManager.GetString("PAPERSRC_SIDEASF_USERDEFHEIGHT", resourceCulture);
            }
        }
        
        public static string PAPERSRC_SIDEASF_USERDEFUNIT {
            get {
                return ResourceManager.GetString("PAPERSRC_SIDEASF_USERDEFUNIT", resourceCulture);
            }
        }
        
        public static string PAPERSRC_SIDEASF_USERDEFWIDTH {
            get {
                return ResourceManager.GetString("PAPERSRC_SIDEASF_USERDEFWIDTH", resourceCulture);
            }
        }
        
        public static string PAPERSRC_SIZE_10x12IN {
            get {
                return ResourceManager.GetString("PAPERSRC_SIZE_10x12IN", resourceCulture);
            }
        }
        
        public static string PAPERSRC_SIZE_11x14IN {
            get {
                return ResourceManager.GetString("PAPERSRC_SIZE_11x14IN", resourceCulture);
            }
        }
        
        public static string PAPERSRC_SIZE_12x18IN {
            get {
                return ResourceManager.GetString("PAPERSRC_SIZE_12x18IN", resourceCulture);
            }
        }
        
        public static string PAPERSRC_SIZE_16_9_WIDE {
            get {
                return ResourceManager.GetString("PAPERSRC_SIZE_16_9_WIDE", resourceCulture);
            }
        }
        
        public static string PAPERSRC_SIZE_16K {
            get {
                return ResourceManager.GetString("PAPERSRC_SIZE_16K", resourceCulture);
            }
        }
        
        public static string PAPERSRC_SIZE_2L {
            get {
                return ResourceManager.GetString("PAPERSRC_SIZE_2L", resourceCulture);
            }
        }
        
        public static string PAPERSRC_SIZE_4HAGAKI {
            get {
                return ResourceManager.GetString("PAPERSRC_SIZE_4HAGAKI", resourceCulture);
            }
        }
        
        public static string PAPERSRC_SIZE_5x8IN {
            get {
                return ResourceManager.GetString("PAPERSRC_SIZE_5x8IN", resourceCulture);
            }
        }
        
        public static string PAPERSRC_SIZE_85x13IN {
            get {
                return ResourceManager.GetString("PAPERSRC_SIZE_85x13IN", resourceCulture);
            }
        }
        
        public static string PAPERSRC_SIZE_8K {
            get {
                return ResourceManager.GetString("PAPERSRC_SIZE_8K", resourceCulture);
            }
        }
        
        public static string PAPERSRC_SIZE_8x10IN {
            get {
                return ResourceManager.GetString("PAPERSRC_SIZE_8x10IN", resourceCulture);
            }
        }
        
        public static string PAPERSRC_SIZE_A3 {
            get {
                return ResourceManager.GetString("PAPERSRC_SIZE_A3", resourceCulture);
            }
        }
        
        public static string PAPERSRC_SIZE_A3F {
            get {
                return ResourceManager.GetString("PAPERSRC_SIZE_A3F", resourceCulture);
            }
        }
        
        public static string PAPERSRC_SIZE_A3W {
            get {
                return ResourceManager.GetString("PAPERSRC_SIZE_A3W", resourceCulture);
            }
        }
        
        public static string PAPERSRC_SIZE_A4 {
            get {
                return ResourceManager.GetString("PAPERSRC_SIZE_A4", resourceCulture);
            }
        }
    }
}
