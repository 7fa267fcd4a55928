namespace Alvovio.UI {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Alvovio.UI.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ALERT_DIALOG_COPY_BTN_TEXT {
            get {
                return ResourceManager.GetString("ALERT_DIALOG_COPY_BTN_TEXT", resourceCulture);
            }
        }
        
        internal static string ALERT_DIALOG_COPY_SUCCESS {
            get {
                return ResourceManager.GetString("ALERT_DIALOG_COPY_SUCCESS", resourceCulture);
            }
        }
        
        internal static string ALERT_DIALOG_COPY_SUCCESS_HDR {
            get {
                return ResourceManager.GetString("ALERT_DIALOG_COPY_SUCCESS_HDR", resourceCulture);
            }
        }
        
        internal static string ALERT_DIALOG_COPY_TOOLTIP_TEXT {
            get {
                return ResourceManager.GetString("ALERT_DIALOG_COPY_TOOLTIP_TEXT", resourceCulture);
            }
        }
        
        internal static string ALERT_DIALOG_DETAILS {
            get {
                return ResourceManager.GetString("ALERT_DIALOG_DETAILS", resourceCulture);
            }
        }
        
        internal static string ALERT_DIALOG_HIDE_DETAILS_BUTTON {
            get {
                return ResourceManager.GetString("ALERT_DIALOG_HIDE_DETAILS_BUTTON", resourceCulture);
            }
        }
        
        internal static string ALERT_DIALOG_MORE_HELP {
            get {
                return ResourceManager.GetString("ALERT_DIALOG_MORE_HELP", resourceCulture);
            }
        }
        
        internal static string ALERT_DIALOG_PRINT_BTN_TEXT {
            get {
                return ResourceManager.GetString("ALERT_DIALOG_PRINT_BTN_TEXT", resourceCulture);
            }
        }
        
        internal static string ALERT_DIALOG_PRINT_TOOLTIP_TEXT {
            get {
                return ResourceManager.GetString("ALERT_DIALOG_PRINT_TOOLTIP_TEXT", resourceCulture);
            }
        }
        
        internal static string ALERT_DIALOG_SAVE_BTN_TEXT {
            get {
                return ResourceManager.GetString("ALERT_DIALOG_SAVE_BTN_TEXT", resourceCulture);
            }
        }
        
        internal static string ALERT_DIALOG_SAVE_TOOLTIP_TEXT {
            get {
                return ResourceManager.GetString("ALERT_DIALOG_SAVE_TOOLTIP_TEXT", resourceCulture);
            }
        }
        
        internal static string ALERT_DIALOG_SHOW_DETAILS_BUTTON {
            get {
                return ResourceManager.GetString("ALERT_DIALOG_SHOW_DETAILS_BUTTON", resourceCulture);
            }
        }
        
        internal static string BREADCRUMBS_CANNOT_SCROLL_SHOWSCROLLBUTTONS_FALSE {
            get {
                return ResourceManager.GetString("BREADCRUMBS_CANNOT_SCROLL_SHOWSCROLLBUTTONS_FALSE", resourceCulture);
            }
        }
        
        internal static string BREADCRUMBS_INVALID_INDEX {
            get {
                return ResourceManager.GetString("BREADCRUMBS_INVALID_INDEX", resourceCulture);
            }
        }
        
        internal static string BREADCRUMBS_ITEM_NOT_IN_ITEMS {
            get {
                return ResourceManager.GetString("BREADCRUMBS_ITEM_NOT_IN_ITEMS", resourceCulture);
            }
        }
        
        internal static string BREADCRUMBS_ITEM_NULL {
            get {
                return ResourceManager.GetString("BREADCRUMBS_ITEM_NULL", resourceCulture);
            }
        }
        
        internal static string BREADCRUMBS_SCROLLINTERVAL_SHOULD_BE_POSITIVE {
            get {
                return ResourceManager.GetString("BREADCRUMBS_SCROLLINTERVAL_SHOULD_BE_POSITIVE", resourceCulture);
            }
        }
        
        internal static string BTN_CCW_BACK {
            get {
                return ResourceManager.GetString("BTN_CCW_BACK", resourceCulture);
            }
        }
        
        internal static string BTN_CCW_CANCEL {
            get {
                return ResourceManager.GetString("BTN_CCW_CANCEL", resourceCulture);
            }
        }
        
        internal static string BTN_CCW_FINISH {
            get {
                return ResourceManager.GetString("BTN_CCW_FINISH", resourceCulture);
            }
        }
        
        internal static string BTN_CCW_NEXT {
            get {
                return ResourceManager.GetString("BTN_CCW_NEXT", resourceCulture);
            }
        }
        
        internal static string BTN_WIZARD_BACK {
            get {
                return ResourceManager.GetString("BTN_WIZARD_BACK", resourceCulture);
            }
        }
        
        internal static string BTN_WIZARD_CANCEL {
            get {
                return ResourceManager.GetString("BTN_WIZARD_CANCEL", resourceCulture);
            }
        }
        
        internal static string BTN_WIZARD_CLOSE {
            get {
                return ResourceManager.GetString("BTN_WIZARD_CLOSE", resourceCulture);
            }
        }
        
        internal static string BTN_WIZARD_EXIT {
            get {
                return ResourceManager.GetString("BTN_WIZARD_EXIT", resourceCulture);
            }
        }
        
        internal static string BTN_WIZARD_FINISH {
            get {
                return ResourceManager.GetString("BTN_WIZARD_FINISH", resourceCulture);
            }
        }
        
        internal static string BTN_WIZARD_NEXT {
            get {
                return ResourceManager.GetString("BTN_WIZARD_NEXT", resourceCulture);
            }
        }
        
        internal static string BUTTON_ABORT {
            get {
                return ResourceManager.GetString("BUTTON_ABORT", resourceCulture);
            }
        }
        
        internal static string BUTTON_APPLY {
            get {
                return ResourceManager.GetString("BUTTON_APPLY", resourceCulture);
            }
        }
        
        internal static string BUTTON_CANCEL {
            get {
                return ResourceManager.GetString("BUTTON_CANCEL", resourceCulture);
            }
        }
        
        internal static string BUTTON_CCW_WIZPAGE_ADDNODE_ADD {
            get {
                return ResourceManager.GetString("BUTTON_CCW_WIZPAGE_ADDNODE_ADD", resourceCulture);
            }
        }
        
        internal static string BUTTON_CCW_WIZPAGE_REMNODE_REM {
            get {
                return ResourceManager.GetString("BUTTON_CCW_WIZPAGE_REMNODE_REM", resourceCulture);
            }
        }
        
        internal static string BUTTON_CLOSE {
            get {
                return ResourceManager.GetString("BUTTON_CLOSE", resourceCulture);
            }
        }
        
        internal static string BUTTON_COPYINFO {
            get {
                return ResourceManager.GetString("BUTTON_COPYINFO", resourceCulture);
            }
        }
        
        internal static string BUTTON_EULA_PRINT {
            get {
                return ResourceManager.GetString("BUTTON_EULA_PRINT", resourceCulture);
            }
        }
        
        internal static string BUTTON_IGNORE {
            get {
                return ResourceManager.GetString("BUTTON_IGNORE", resourceCulture);
            }
        }
        
        internal static string BUTTON_LESS {
            get {
                return ResourceManager.GetString("BUTTON_LESS", resourceCulture);
            }
        }
        
        internal static string BUTTON_LICAGREEMENT {
            get {
                return ResourceManager.GetString("BUTTON_LICAGREEMENT", resourceCulture);
            }
        }
        
        internal static string BUTTON_LIVEUPDATE {
            get {
                return ResourceManager.GetString("BUTTON_LIVEUPDATE", resourceCulture);
            }
        }
        
        internal static string BUTTON_MORE {
            get {
                return ResourceManager.GetString("BUTTON_MORE", resourceCulture);
            }
        }
        
        internal static string BUTTON_NO {
            get {
                return ResourceManager.GetString("BUTTON_NO", resourceCulture);
            }
        }
        
        internal static string BUTTON_OK {
            get {
                return ResourceManager.GetString("BUTTON_OK", resourceCulture);
            }
        }
        
        internal static string BUTTON_PRINT {
            get {
                return ResourceManager.GetString("BUTTON_PRINT", resourceCulture);
            }
        }
        
        internal static string BUTTON_PURCHASE {
            get {
                return ResourceManager.GetString("BUTTON_PURCHASE", resourceCulture);
            }
        }
        
        internal static string BUTTON_RETRY {
            get {
                return ResourceManager.GetString("BUTTON_RETRY", resourceCulture);
            }
        }

        internal static string BUTTON_SUBMIT {
            get {
                return ResourceManager.GetString("BUTTON_SUBMIT", resourceCulture);
            }
        }

        internal static string BUTTON_SUPPORT {
            get {
                return ResourceManager.GetString("BUTTON_SUPPORT", resourceCulture);
            }
        }
        
        internal static string BUTTON_YES {
            get {
                return ResourceManager.GetString("BUTTON_YES", resourceCulture);
            }
        }
        
        internal static string CAPTION_ABOUTBOX {
            get {
                return ResourceManager.GetString("CAPTION_ABOUTBOX", resourceCulture);
            }
        }
        
        internal static string CAPTION_LICAGREE {
            get {
                return ResourceManager.GetString("CAPTION_LICAGREE", resourceCulture);
            }
        }
        
        internal static string CAPTION_LOGONDIALOG {
            get {
                return ResourceManager.GetString("CAPTION_LOGONDIALOG", resourceCulture);
            }
        }
        
        internal static string COLHEAD_NAME {
            get {
                return ResourceManager.GetString("COLHEAD_NAME", resourceCulture);
            }
        }
        
        internal static string COLHEAD_SUNSETVER {
            get {
                return ResourceManager.GetString("COLHEAD_SUNSETVER", resourceCulture);
            }
        }
        
        internal static string COLHEAD_VERSION {
            get {
                return ResourceManager.GetString("COLHEAD_VERSION", resourceCulture);
            }
        }
        
        internal static string DATAGRIDVIEW_NO_ITEMS_FOUND {
            get {
                return ResourceManager.GetString("DATAGRIDVIEW_NO_ITEMS_FOUND", resourceCulture);
            }
        }
        
        internal static string DATE_FORMAT {
            get {
                return ResourceManager.GetString("DATE_FORMAT", resourceCulture);
            }
        }
        
        internal static string DETAILS_ITEM_ID {
            get {
                return ResourceManager.GetString("DETAILS_ITEM_ID", resourceCulture);
            }
        }
        
        internal static string ELLIPSES_CHARACTER {
            get {
                return ResourceManager.GetString("ELLIPSES_CHARACTER", resourceCulture);
            }
        }
        
        internal static string ERR_DLG_TREE_DATA {
            get {
                return ResourceManager.GetString("ERR_DLG_TREE_DATA", resourceCulture);
            }
        }
        
        internal static string ERR_DLG_TREE_HELPLINK {
            get {
                return ResourceManager.GetString("ERR_DLG_TREE_HELPLINK", resourceCulture);
            }
        }
        
        internal static string ERR_DLG_TREE_INNEREXCEPTION {
            get {
                return ResourceManager.GetString("ERR_DLG_TREE_INNEREXCEPTION", resourceCulture);
            }
        }
        
        internal static string ERR_DLG_TREE_MESSAGE {
            get {
                return ResourceManager.GetString("ERR_DLG_TREE_MESSAGE", resourceCulture);
            }
        }
        
        internal static string ERR_DLG_TREE_SOURCE {
            get {
                return ResourceManager.GetString("ERR_DLG_TREE_SOURCE", resourceCulture);
            }
        }
        
        internal static string ERR_DLG_TREE_STACKTRACE {
            get {
                return ResourceManager.GetString("ERR_DLG_TREE_STACKTRACE", resourceCulture);
            }
        }
        
        internal static string ERR_DLG_TREE_TARGETSITE {
            get {
                return ResourceManager.GetString("ERR_DLG_TREE_TARGETSITE", resourceCulture);
            }
        }
        
        internal static string ERR_PAGE_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERR_PAGE_NOT_FOUND", resourceCulture);
            }
        }
        
        internal static string ERR_SAVING_PREFS {
            get {
                return ResourceManager.GetString("ERR_SAVING_PREFS", resourceCulture);
            }
        }
        
        internal static string ERR_TASK_INSUFFICIENTPRIV {
            get {
                return ResourceManager.GetString("ERR_TASK_INSUFFICIENTPRIV", resourceCulture);
            }
        }
        
        internal static string ERRORBOX_HIDE_DETAILS {
            get {
                return ResourceManager.GetString("ERRORBOX_HIDE_DETAILS", resourceCulture);
            }
        }

        internal static string ERRORBOX_RESOLUTION_TITLE {
            get {
                return ResourceManager.GetString("ERRORBOX_RESOLUTION_TITLE", resourceCulture);
            }
        }

        internal static string ERRORBOX_SHOW_DETAILS {
            get {
                return ResourceManager.GetString("ERRORBOX_SHOW_DETAILS", resourceCulture);
            }
        }

        internal static string ERRORBOX_TITLE_ERROR {
            get {
                return ResourceManager.GetString("ERRORBOX_TITLE_ERROR", resourceCulture);
            }
        }
        
        internal static string ERRORBOX_TITLE_INFORMATION {
            get {
                return ResourceManager.GetString("ERRORBOX_TITLE_INFORMATION", resourceCulture);
            }
        }
        
        internal static string ERRORBOX_TITLE_SUCCESS {
            get {
                return ResourceManager.GetString("ERRORBOX_TITLE_SUCCESS", resourceCulture);
            }
        }
        
        internal static string ERRORBOX_TITLE_WARNING {
            get {
                return ResourceManager.GetString("ERRORBOX_TITLE_WARNING", resourceCulture);
            }
        }
        
        internal static string ERRORBOX_TREEVIEW_DETAILS {
            get {
                return ResourceManager.GetString("ERRORBOX_TREEVIEW_DETAILS", resourceCulture);
            }
        }
        
        internal static string ERRORBOX_UNIQUE_ID_TITLE {
            get {
                return ResourceManager.GetString("ERRORBOX_UNIQUE_ID_TITLE", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_COMMENTS_DONTLIKE {
            get {
                return ResourceManager.GetString("FEEDBACK_COMMENTS_DONTLIKE", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_COMMENTS_LIKE {
            get {
                return ResourceManager.GetString("FEEDBACK_COMMENTS_LIKE", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_COMMENTS_NEUTRAL {
            get {
                return ResourceManager.GetString("FEEDBACK_COMMENTS_NEUTRAL", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_COMPANY {
            get {
                return ResourceManager.GetString("FEEDBACK_COMPANY", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_COMPANY_HOW_LIKELY {
            get {
                return ResourceManager.GetString("FEEDBACK_COMPANY_HOW_LIKELY", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_CONTACT_INFO {
            get {
                return ResourceManager.GetString("FEEDBACK_CONTACT_INFO", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_CONTACT_ME {
            get {
                return ResourceManager.GetString("FEEDBACK_CONTACT_ME", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_EASE_OF_USE {
            get {
                return ResourceManager.GetString("FEEDBACK_EASE_OF_USE", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_EASE_OF_USE_TOOLTIP {
            get {
                return ResourceManager.GetString("FEEDBACK_EASE_OF_USE_TOOLTIP", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_EMAIL {
            get {
                return ResourceManager.GetString("FEEDBACK_EMAIL", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_ERROR {
            get {
                return ResourceManager.GetString("FEEDBACK_ERROR", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_ERROR_SECURITY_EXCEPTION {
            get {
                return ResourceManager.GetString("FEEDBACK_ERROR_SECURITY_EXCEPTION", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_ERROR_SENDING_FILE {
            get {
                return ResourceManager.GetString("FEEDBACK_ERROR_SENDING_FILE", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_ERROR_WEB_EXCEPTION {
            get {
                return ResourceManager.GetString("FEEDBACK_ERROR_WEB_EXCEPTION", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_EXTREMELY_LIKELY {
            get {
                return ResourceManager.GetString("FEEDBACK_EXTREMELY_LIKELY", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_FINISH_DESC {
            get {
                return ResourceManager.GetString("FEEDBACK_FINISH_DESC", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_INFLUENTIAL_FEATURE {
            get {
                return ResourceManager.GetString("FEEDBACK_INFLUENTIAL_FEATURE", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_INSTALL {
            get {
                return ResourceManager.GetString("FEEDBACK_INSTALL", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_INSTALL_TOOLTIP {
            get {
                return ResourceManager.GetString("FEEDBACK_INSTALL_TOOLTIP", resourceCulture);
            }
        }

        internal static string FEEDBACK_LOW_SCORE_FINISH_DESC {
            get {
                return ResourceManager.GetString("FEEDBACK_LOW_SCORE_FINISH_DESC", resourceCulture);
            }
        }

        internal static string FEEDBACK_LOW_SCORE_PROVIDE_MORE_DETAILS_LINK {
            get {
                return ResourceManager.GetString("FEEDBACK_LOW_SCORE_PROVIDE_MORE_DETAILS_LINK", resourceCulture);
            }
        }

        internal static string FEEDBACK_MAX_CHARACTERS {
            get {
                return ResourceManager.GetString("FEEDBACK_MAX_CHARACTERS", resourceCulture);
            }
        }

        internal static string FEEDBACK_NAME {
            get {
                return ResourceManager.GetString("FEEDBACK_NAME", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_NEUTRAL {
            get {
                return ResourceManager.GetString("FEEDBACK_NEUTRAL", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_NONE {
            get {
                return ResourceManager.GetString("FEEDBACK_NONE", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_NOT_LIKELY {
            get {
                return ResourceManager.GetString("FEEDBACK_NOT_LIKELY", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_OTHER {
            get {
                return ResourceManager.GetString("FEEDBACK_OTHER", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_PERFORMANCE {
            get {
                return ResourceManager.GetString("FEEDBACK_PERFORMANCE", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_PERFORMANCE_TOOLTIP {
            get {
                return ResourceManager.GetString("FEEDBACK_PERFORMANCE_TOOLTIP", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_PHONE {
            get {
                return ResourceManager.GetString("FEEDBACK_PHONE", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_PRIVACY_STATEMENT_LINK {
            get {
                return ResourceManager.GetString("FEEDBACK_PRIVACY_STATEMENT_LINK", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_PRIVACY_STATEMENT_TEXT {
            get {
                return ResourceManager.GetString("FEEDBACK_PRIVACY_STATEMENT_TEXT", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_PRIVACY_STATEMENT_TITLE {
            get {
                return ResourceManager.GetString("FEEDBACK_PRIVACY_STATEMENT_TITLE", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_PRODUCT_DESC {
            get {
                return ResourceManager.GetString("FEEDBACK_PRODUCT_DESC", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_PRODUCT_HOW_LIKELY {
            get {
                return ResourceManager.GetString("FEEDBACK_PRODUCT_HOW_LIKELY", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_PRODUCT_TITLE {
            get {
                return ResourceManager.GetString("FEEDBACK_PRODUCT_TITLE", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_PROVIDE_MORE_DETAILS_LINK {
            get {
                return ResourceManager.GetString("FEEDBACK_PROVIDE_MORE_DETAILS_LINK", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_PROVIDE_MORE_DETAILS_TITLE {
            get {
                return ResourceManager.GetString("FEEDBACK_PROVIDE_MORE_DETAILS_TITLE", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_ROBUSTNESS {
            get {
                return ResourceManager.GetString("FEEDBACK_ROBUSTNESS", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_ROBUSTNESS_TOOLTIP {
            get {
                return ResourceManager.GetString("FEEDBACK_ROBUSTNESS_TOOLTIP", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_SCALABILITY {
            get {
                return ResourceManager.GetString("FEEDBACK_SCALABILITY", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_SCALABILITY_TOOLTIP {
            get {
                return ResourceManager.GetString("FEEDBACK_SCALABILITY_TOOLTIP", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_SECURITY {
            get {
                return ResourceManager.GetString("FEEDBACK_SECURITY", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_SECURITY_TOOLTIP {
            get {
                return ResourceManager.GetString("FEEDBACK_SECURITY_TOOLTIP", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_SEND_FEATURES {
            get {
                return ResourceManager.GetString("FEEDBACK_SEND_FEATURES", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_SENT {
            get {
                return ResourceManager.GetString("FEEDBACK_SENT", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_SHOW_ME {
            get {
                return ResourceManager.GetString("FEEDBACK_SHOW_ME", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_STRENGTH_WEAKNESSES {
            get {
                return ResourceManager.GetString("FEEDBACK_STRENGTH_WEAKNESSES", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_ALVOVIO_DESC {
            get {
                return ResourceManager.GetString("FEEDBACK_ALVOVIO_DESC", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_ALVOVIO_HOW_LIKELY {
            get {
                return ResourceManager.GetString("FEEDBACK_ALVOVIO_HOW_LIKELY", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_ALVOVIO_TITLE {
            get {
                return ResourceManager.GetString("FEEDBACK_ALVOVIO_TITLE", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_TITLE {
            get {
                return ResourceManager.GetString("FEEDBACK_TITLE", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_WELCOME_DESC {
            get {
                return ResourceManager.GetString("FEEDBACK_WELCOME_DESC", resourceCulture);
            }
        }
        
        internal static string FEEDBACK_WIZARD_TITLE {
            get {
                return ResourceManager.GetString("FEEDBACK_WIZARD_TITLE", resourceCulture);
            }
        }
        
        internal static string GROUPBOX_TITLE_CCW_WIZPAGE_VIRTUAL_SVR {
            get {
                return ResourceManager.GetString("GROUPBOX_TITLE_CCW_WIZPAGE_VIRTUAL_SVR", resourceCulture);
            }
        }
        
        internal static string LABEL_ABOUT_WARNING {
            get {
                return ResourceManager.GetString("LABEL_ABOUT_WARNING", resourceCulture);
            }
        }
        
        internal static string LABEL_CCW_WELCOMEPAGE_MSG1 {
            get {
                return ResourceManager.GetString("LABEL_CCW_WELCOMEPAGE_MSG1", resourceCulture);
            }
        }
        
        internal static string LABEL_CCW_WELCOMEPAGE_MSG2 {
            get {
                return ResourceManager.GetString("LABEL_CCW_WELCOMEPAGE_MSG2", resourceCulture);
            }
        }
        
        internal static string LABEL_CCW_WELCOMEPAGE_MSG3 {
            get {
                return ResourceManager.GetString("LABEL_CCW_WELCOMEPAGE_MSG3", resourceCulture);
            }
        }
        
        internal static string LABEL_CCW_WELCOMEPAGE_MSG4 {
            get {
                return ResourceManager.GetString("LABEL_CCW_WELCOMEPAGE_MSG4", resourceCulture);
            }
        }
        
        internal static string LABEL_CCW_WIZPAGE_ADDNODE_CURRENT_NODE {
            get {
                return ResourceManager.GetString("LABEL_CCW_WIZPAGE_ADDNODE_CURRENT_NODE", resourceCulture);
            }
        }
        
        internal static string LABEL_CCW_WIZPAGE_ADDNODE_NODES {
            get {
                return ResourceManager.GetString("LABEL_CCW_WIZPAGE_ADDNODE_NODES", resourceCulture);
            }
        }
        
        internal static string LABEL_CCW_WIZPAGE_ADDNODE_NOTE {
            get {
                return ResourceManager.GetString("LABEL_CCW_WIZPAGE_ADDNODE_NOTE", resourceCulture);
            }
        }
        
        internal static string LABEL_CCW_WIZPAGE_CLUSTER_GROUP_MESSAGE {
            get {
                return ResourceManager.GetString("LABEL_CCW_WIZPAGE_CLUSTER_GROUP_MESSAGE", resourceCulture);
            }
        }
        
        internal static string LABEL_CCW_WIZPAGE_CLUSTER_GROUP_NAME {
            get {
                return ResourceManager.GetString("LABEL_CCW_WIZPAGE_CLUSTER_GROUP_NAME", resourceCulture);
            }
        }
        
        internal static string LABEL_CCW_WIZPAGE_CLUSTER_GROUP_NW_ADAPTER {
            get {
                return ResourceManager.GetString("LABEL_CCW_WIZPAGE_CLUSTER_GROUP_NW_ADAPTER", resourceCulture);
            }
        }
        
        internal static string LABEL_CCW_WIZPAGE_CONFIRM_CHANGES_PRINT_SUMMARY {
            get {
                return ResourceManager.GetString("LABEL_CCW_WIZPAGE_CONFIRM_CHANGES_PRINT_SUMMARY", resourceCulture);
            }
        }
        
        internal static string LABEL_CCW_WIZPAGE_CONFIRM_CHANGES_SUBTITLE {
            get {
                return ResourceManager.GetString("LABEL_CCW_WIZPAGE_CONFIRM_CHANGES_SUBTITLE", resourceCulture);
            }
        }
        
        internal static string LABEL_CCW_WIZPAGE_CONFIRM_CHANGES_TITLE {
            get {
                return ResourceManager.GetString("LABEL_CCW_WIZPAGE_CONFIRM_CHANGES_TITLE", resourceCulture);
            }
        }
        
        internal static string LABEL_CCW_WIZPAGE_REMNODE_CURRENT_NODE {
            get {
                return ResourceManager.GetString("LABEL_CCW_WIZPAGE_REMNODE_CURRENT_NODE", resourceCulture);
            }
        }
        
        internal static string LABEL_CCW_WIZPAGE_REMNODE_NODES {
            get {
                return ResourceManager.GetString("LABEL_CCW_WIZPAGE_REMNODE_NODES", resourceCulture);
            }
        }
        
        internal static string LABEL_CCW_WIZPAGE_REMNODE_NOTE {
            get {
                return ResourceManager.GetString("LABEL_CCW_WIZPAGE_REMNODE_NOTE", resourceCulture);
            }
        }
        
        internal static string LABEL_CCW_WIZPAGE_VIRTUAL_SVR_ACCTNAME {
            get {
                return ResourceManager.GetString("LABEL_CCW_WIZPAGE_VIRTUAL_SVR_ACCTNAME", resourceCulture);
            }
        }
        
        internal static string LABEL_CCW_WIZPAGE_VIRTUAL_SVR_DOMAIN {
            get {
                return ResourceManager.GetString("LABEL_CCW_WIZPAGE_VIRTUAL_SVR_DOMAIN", resourceCulture);
            }
        }
        
        internal static string LABEL_CCW_WIZPAGE_VIRTUAL_SVR_IPADDR {
            get {
                return ResourceManager.GetString("LABEL_CCW_WIZPAGE_VIRTUAL_SVR_IPADDR", resourceCulture);
            }
        }
        
        internal static string LABEL_CCW_WIZPAGE_VIRTUAL_SVR_MESSAGE {
            get {
                return ResourceManager.GetString("LABEL_CCW_WIZPAGE_VIRTUAL_SVR_MESSAGE", resourceCulture);
            }
        }
        
        internal static string LABEL_CCW_WIZPAGE_VIRTUAL_SVR_NAME {
            get {
                return ResourceManager.GetString("LABEL_CCW_WIZPAGE_VIRTUAL_SVR_NAME", resourceCulture);
            }
        }
        
        internal static string LABEL_CCW_WIZPAGE_VIRTUAL_SVR_PWD {
            get {
                return ResourceManager.GetString("LABEL_CCW_WIZPAGE_VIRTUAL_SVR_PWD", resourceCulture);
            }
        }
        
        internal static string LABEL_CCW_WIZPAGE_VIRTUAL_SVR_SUBNETMASK {
            get {
                return ResourceManager.GetString("LABEL_CCW_WIZPAGE_VIRTUAL_SVR_SUBNETMASK", resourceCulture);
            }
        }
        
        internal static string LABEL_CONFIRMPASSWORD {
            get {
                return ResourceManager.GetString("LABEL_CONFIRMPASSWORD", resourceCulture);
            }
        }
        
        internal static string LABEL_INSTALLED_MODULES {
            get {
                return ResourceManager.GetString("LABEL_INSTALLED_MODULES", resourceCulture);
            }
        }
        
        internal static string LABEL_INSTALLEDPRODUCTS {
            get {
                return ResourceManager.GetString("LABEL_INSTALLEDPRODUCTS", resourceCulture);
            }
        }
        
        internal static string LABEL_NAME_OF_ITEM {
            get {
                return ResourceManager.GetString("LABEL_NAME_OF_ITEM", resourceCulture);
            }
        }
        
        internal static string LABEL_NETRESOURCES {
            get {
                return ResourceManager.GetString("LABEL_NETRESOURCES", resourceCulture);
            }
        }
        
        internal static string LABEL_NEWPASSWORD {
            get {
                return ResourceManager.GetString("LABEL_NEWPASSWORD", resourceCulture);
            }
        }
        
        internal static string LABEL_OLDPASSWORD {
            get {
                return ResourceManager.GetString("LABEL_OLDPASSWORD", resourceCulture);
            }
        }
        
        internal static string LABEL_PASSWORD {
            get {
                return ResourceManager.GetString("LABEL_PASSWORD", resourceCulture);
            }
        }
        
        internal static string LABEL_PLDET_BUILDNUMBER {
            get {
                return ResourceManager.GetString("LABEL_PLDET_BUILDNUMBER", resourceCulture);
            }
        }
        
        internal static string LABEL_PLDET_CO {
            get {
                return ResourceManager.GetString("LABEL_PLDET_CO", resourceCulture);
            }
        }
        
        internal static string LABEL_PLDET_INSTALLDATE {
            get {
                return ResourceManager.GetString("LABEL_PLDET_INSTALLDATE", resourceCulture);
            }
        }
        
        internal static string LABEL_PLDET_INSTALLPATH {
            get {
                return ResourceManager.GetString("LABEL_PLDET_INSTALLPATH", resourceCulture);
            }
        }
        
        internal static string LABEL_PLDET_LICENSE {
            get {
                return ResourceManager.GetString("LABEL_PLDET_LICENSE", resourceCulture);
            }
        }
        
        internal static string LABEL_PLDET_MANAGE {
            get {
                return ResourceManager.GetString("LABEL_PLDET_MANAGE", resourceCulture);
            }
        }
        
        internal static string LABEL_PLDET_NAME {
            get {
                return ResourceManager.GetString("LABEL_PLDET_NAME", resourceCulture);
            }
        }
        
        internal static string LABEL_PRODMODULEDETAILS {
            get {
                return ResourceManager.GetString("LABEL_PRODMODULEDETAILS", resourceCulture);
            }
        }
        
        internal static string LABEL_SUPPRESS_MESSAGE {
            get {
                return ResourceManager.GetString("LABEL_SUPPRESS_MESSAGE", resourceCulture);
            }
        }
        
        internal static string LABEL_USERNAME {
            get {
                return ResourceManager.GetString("LABEL_USERNAME", resourceCulture);
            }
        }
        
        internal static string LABEL_WIZ_PAGE_PROGRESS {
            get {
                return ResourceManager.GetString("LABEL_WIZ_PAGE_PROGRESS", resourceCulture);
            }
        }
        
        internal static string LNKLABEL_CCW_WIZARD_SEE_DETAILS {
            get {
                return ResourceManager.GetString("LNKLABEL_CCW_WIZARD_SEE_DETAILS", resourceCulture);
            }
        }
        
        internal static string MENUSTATUS_ITEM_NOT_IN_STATUSITEMS {
            get {
                return ResourceManager.GetString("MENUSTATUS_ITEM_NOT_IN_STATUSITEMS", resourceCulture);
            }
        }
        
        internal static string MENUSTATUS_ITEM_NULL {
            get {
                return ResourceManager.GetString("MENUSTATUS_ITEM_NULL", resourceCulture);
            }
        }
        
        internal static string MSG_NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("MSG_NOT_AVAILABLE", resourceCulture);
            }
        }
        
        internal static string NAVBAR_ASSETS {
            get {
                return ResourceManager.GetString("NAVBAR_ASSETS", resourceCulture);
            }
        }
        
        internal static string NAVBAR_CANNOT_SCROLL_SHOWSCROLLBUTTONS_FALSE {
            get {
                return ResourceManager.GetString("NAVBAR_CANNOT_SCROLL_SHOWSCROLLBUTTONS_FALSE", resourceCulture);
            }
        }
        
        internal static string NAVBAR_CHECKEDTILE_NULL {
            get {
                return ResourceManager.GetString("NAVBAR_CHECKEDTILE_NULL", resourceCulture);
            }
        }
        
        internal static string NAVBAR_HOME {
            get {
                return ResourceManager.GetString("NAVBAR_HOME", resourceCulture);
            }
        }
        
        internal static string NAVBAR_INVALID_INDEX {
            get {
                return ResourceManager.GetString("NAVBAR_INVALID_INDEX", resourceCulture);
            }
        }
        
        internal static string NAVBAR_MONITORS {
            get {
                return ResourceManager.GetString("NAVBAR_MONITORS", resourceCulture);
            }
        }
        
        internal static string NAVBAR_POLICIES {
            get {
                return ResourceManager.GetString("NAVBAR_POLICIES", resourceCulture);
            }
        }
        
        internal static string NAVBAR_REPORTS {
            get {
                return ResourceManager.GetString("NAVBAR_REPORTS", resourceCulture);
            }
        }
        
        internal static string NAVBAR_SCANS {
            get {
                return ResourceManager.GetString("NAVBAR_SCANS", resourceCulture);
            }
        }
        
        internal static string NAVBAR_TASKS {
            get {
                return ResourceManager.GetString("NAVBAR_TASKS", resourceCulture);
            }
        }
        
        internal static string NAVBAR_TILE_NOT_IN_ITEMS {
            get {
                return ResourceManager.GetString("NAVBAR_TILE_NOT_IN_ITEMS", resourceCulture);
            }
        }
        
        internal static string NAVBAR_TILE_NULL {
            get {
                return ResourceManager.GetString("NAVBAR_TILE_NULL", resourceCulture);
            }
        }
        
        internal static string PROGRESSBOX_CANCEL_BUTTON {
            get {
                return ResourceManager.GetString("PROGRESSBOX_CANCEL_BUTTON", resourceCulture);
            }
        }
        
        internal static string PROGRESSBOX_CONTINUE_BUTTON {
            get {
                return ResourceManager.GetString("PROGRESSBOX_CONTINUE_BUTTON", resourceCulture);
            }
        }
        
        internal static string PROGRESSBOX_PAUSE_BUTTON {
            get {
                return ResourceManager.GetString("PROGRESSBOX_PAUSE_BUTTON", resourceCulture);
            }
        }
        
        internal static string PROGRESSBOX_STEP {
            get {
                return ResourceManager.GetString("PROGRESSBOX_STEP", resourceCulture);
            }
        }
        
        internal static string PROGRESSBOX_TITLE {
            get {
                return ResourceManager.GetString("PROGRESSBOX_TITLE", resourceCulture);
            }
        }
        
        internal static string SEARCHBOX_DEFAULT_TEXT {
            get {
                return ResourceManager.GetString("SEARCHBOX_DEFAULT_TEXT", resourceCulture);
            }
        }

        internal static string SEND_FEEDBACK_TITLE {
            get {
                return ResourceManager.GetString("SEND_FEEDBACK_TITLE", resourceCulture);
            }
        }
        
        internal static string SUBTITLE_CCW_WIZPAGE_ADDNODE {
            get {
                return ResourceManager.GetString("SUBTITLE_CCW_WIZPAGE_ADDNODE", resourceCulture);
            }
        }
        
        internal static string SUBTITLE_CCW_WIZPAGE_CLUSTER_GROUP {
            get {
                return ResourceManager.GetString("SUBTITLE_CCW_WIZPAGE_CLUSTER_GROUP", resourceCulture);
            }
        }
        
        internal static string SUBTITLE_CCW_WIZPAGE_REM_NODE {
            get {
                return ResourceManager.GetString("SUBTITLE_CCW_WIZPAGE_REM_NODE", resourceCulture);
            }
        }
        
        internal static string SUBTITLE_CCW_WIZPAGE_VIRTUAL_SVR {
            get {
                return ResourceManager.GetString("SUBTITLE_CCW_WIZPAGE_VIRTUAL_SVR", resourceCulture);
            }
        }
        
        internal static string TABPAGE_DESC {
            get {
                return ResourceManager.GetString("TABPAGE_DESC", resourceCulture);
            }
        }
        
        internal static string TABPAGE_LEGAL {
            get {
                return ResourceManager.GetString("TABPAGE_LEGAL", resourceCulture);
            }
        }
        
        internal static string TABPAGE_LICENSING {
            get {
                return ResourceManager.GetString("TABPAGE_LICENSING", resourceCulture);
            }
        }
        
        internal static string TABPAGE_SUPPORT {
            get {
                return ResourceManager.GetString("TABPAGE_SUPPORT", resourceCulture);
            }
        }
        
        internal static string TILE_MAXDISPLAYABLELINES_SHOULD_BE_POSITIVE {
            get {
                return ResourceManager.GetString("TILE_MAXDISPLAYABLELINES_SHOULD_BE_POSITIVE", resourceCulture);
            }
        }
        
        internal static string TILE_MAXDISPLAYTEXTLENGTH_SHOULD_BE_POSITIVE {
            get {
                return ResourceManager.GetString("TILE_MAXDISPLAYTEXTLENGTH_SHOULD_BE_POSITIVE", resourceCulture);
            }
        }
        
        internal static string TITLE_CCW_WIZPAGE_ADDNODE {
            get {
                return ResourceManager.GetString("TITLE_CCW_WIZPAGE_ADDNODE", resourceCulture);
            }
        }
        
        internal static string TITLE_CCW_WIZPAGE_CLUSTER_GROUP {
            get {
                return ResourceManager.GetString("TITLE_CCW_WIZPAGE_CLUSTER_GROUP", resourceCulture);
            }
        }
        
        internal static string TITLE_CCW_WIZPAGE_REM_NODE {
            get {
                return ResourceManager.GetString("TITLE_CCW_WIZPAGE_REM_NODE", resourceCulture);
            }
        }
        
        internal static string TITLE_CCW_WIZPAGE_VIRTUAL_SVR {
            get {
                return ResourceManager.GetString("TITLE_CCW_WIZPAGE_VIRTUAL_SVR", resourceCulture);
            }
        }
        
        internal static string TITLE_CLUSTER_CONFIGURATION_WIZARD {
            get {
                return ResourceManager.GetString("TITLE_CLUSTER_CONFIGURATION_WIZARD", resourceCulture);
            }
        }
    }
}
