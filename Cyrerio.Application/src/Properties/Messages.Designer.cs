namespace Cyrerio.Application.Properties {
    using System;
    
    
    /// <summary>
    ///   指定された型の厳密に型指定されたリソース クラス。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションを指定して
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Messages {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Messages() {
        }
        
        /// <summary>
        ///   このクラスで使用されるキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.Equals(null, resourceMan)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cyrerio.Application.Properties.Messages", typeof(Messages).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、
        ///   すべての検索リソースの現在のスレッドの CurrentUICulture
        ///   プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ComboBox_Auto {
            get {
                return ResourceManager.GetString("ComboBox_Auto", resourceCulture);
            }
        }
        
        internal static string Desc_Bottom {
            get {
                return ResourceManager.GetString("Desc_Bottom", resourceCulture);
            }
        }
        
        internal static string Desc_Down {
            get {
                return ResourceManager.GetString("Desc_Down", resourceCulture);
            }
        }
        
        internal static string Desc_ImageEditMode {
            get {
                return ResourceManager.GetString("Desc_ImageEditMode", resourceCulture);
            }
        }
        
        internal static string Desc_Left {
            get {
                return ResourceManager.GetString("Desc_Left", resourceCulture);
            }
        }
        
        internal static string Desc_MenuElement {
            get {
                return ResourceManager.GetString("Desc_MenuElement", resourceCulture);
            }
        }
        
        internal static string Desc_Right {
            get {
                return ResourceManager.GetString("Desc_Right", resourceCulture);
            }
        }
        
        internal static string Desc_TextEditMode {
            get {
                return ResourceManager.GetString("Desc_TextEditMode", resourceCulture);
            }
        }
        
        internal static string Desc_Top {
            get {
                return ResourceManager.GetString("Desc_Top", resourceCulture);
            }
        }
        
        internal static string Desc_Up {
            get {
                return ResourceManager.GetString("Desc_Up", resourceCulture);
            }
        }
        
        internal static string Folder_anniversary {
            get {
                return ResourceManager.GetString("Folder_anniversary", resourceCulture);
            }
        }
        
        internal static string Folder_calendar {
            get {
                return ResourceManager.GetString("Folder_calendar", resourceCulture);
            }
        }
        
        internal static string Folder_calendar2019 {
            get {
                return ResourceManager.GetString("Folder_calendar2019", resourceCulture);
            }
        }
        
        internal static string Folder_form {
            get {
                return ResourceManager.GetString("Folder_form", resourceCulture);
            }
        }
        
        internal static string Folder_game {
            get {
                return ResourceManager.GetString("Folder_game", resourceCulture);
            }
        }
        
        internal static string Folder_homeschool {
            get {
                return ResourceManager.GetString("Folder_homeschool", resourceCulture);
            }
        }
        
        internal static string Folder_illust {
            get {
                return ResourceManager.GetString("Folder_illust", resourceCulture);
            }
        }
        
        internal static string Folder_letter {
            get {
                return ResourceManager.GetString("Folder_letter", resourceCulture);
            }
        }
        
        internal static string Folder_memo {
            get {
                return ResourceManager.GetString("Folder_memo", resourceCulture);
            }
        }
        
        internal static string Folder_nemoshop {
            get {
                return ResourceManager.GetString("Folder_nemoshop", resourceCulture);
            }
        }
        
        internal static string Folder_study {
            get {
                return ResourceManager.GetString("Folder_study", resourceCulture);
            }
        }
        
        internal static string Folder_symbol {
            get {
                return ResourceManager.GetString("Folder_symbol", resourceCulture);
            }
        }
        
        internal static string Folder_text {
            get {
                return ResourceManager.GetString("Folder_text", resourceCulture);
            }
        }
        
        internal static string Folder_timetable {
            get {
                return ResourceManager.GetString("Folder_timetable", resourceCulture);
            }
        }
        
        internal static string Folder_todolist {
            get {
                return ResourceManager.GetString("Folder_todolist", resourceCulture);
            }
        }
        
        internal static string Folder_Upper {
            get {
                return ResourceManager.GetString("Folder_Upper", resourceCulture);
            }
        }
        
        internal static string Info_Date {
            get {
                return ResourceManager.GetString("Info_Date", resourceCulture);
            }
        }
        
        internal static string Info_Size {
            get {
                return ResourceManager.GetString("Info_Size", resourceCulture);
            }
        }
        
        internal static string Info_Sticky {
            get {
                return ResourceManager.GetString("Info_Sticky", resourceCulture);
            }
        }
        
        internal static string Info_Text {
            get {
                return ResourceManager.GetString("Info_Text", resourceCulture);
            }
        }
        
        internal static string Info_Title {
            get {
                return ResourceManager.GetString("Info_Title", resourceCulture);
            }
        }
        
        internal static string License {
            get {
                return ResourceManager.GetString("License", resourceCulture);
            }
        }
        
        internal static string Menu_All {
            get {
                return ResourceManager.GetString("Menu_All", resourceCulture);
            }
        }
        
        internal static string Menu_Bold {
            get {
                return ResourceManager.GetString("Menu_Bold", resourceCulture);
            }
        }
        
        internal static string Menu_BringForward {
            get {
                return ResourceManager.GetString("Menu_BringForward", resourceCulture);
            }
        }
        
        internal static string Menu_BringToFront {
            get {
                return ResourceManager.GetString("Menu_BringToFront", resourceCulture);
            }
        }
        
        internal static string Menu_Center {
            get {
                return ResourceManager.GetString("Menu_Center", resourceCulture);
            }
        }
        
        internal static string Menu_Copy {
            get {
                return ResourceManager.GetString("Menu_Copy", resourceCulture);
            }
        }
        
        internal static string Menu_Cut {
            get {
                return ResourceManager.GetString("Menu_Cut", resourceCulture);
            }
        }
        
        internal static string Menu_Default {
            get {
                return ResourceManager.GetString("Menu_Default", resourceCulture);
            }
        }
        
        internal static string Menu_DefaultTip {
            get {
                return ResourceManager.GetString("Menu_DefaultTip", resourceCulture);
            }
        }
        
        internal static string Menu_Delete {
            get {
                return ResourceManager.GetString("Menu_Delete", resourceCulture);
            }
        }
        
        internal static string Menu_DeleteTip {
            get {
                return ResourceManager.GetString("Menu_DeleteTip", resourceCulture);
            }
        }
        
        internal static string Menu_DoubleSpace {
            get {
                return ResourceManager.GetString("Menu_DoubleSpace", resourceCulture);
            }
        }
        
        internal static string Menu_Font {
            get {
                return ResourceManager.GetString("Menu_Font", resourceCulture);
            }
        }
        
        internal static string Menu_FontDecrease {
            get {
                return ResourceManager.GetString("Menu_FontDecrease", resourceCulture);
            }
        }
        
        internal static string Menu_FontIncrease {
            get {
                return ResourceManager.GetString("Menu_FontIncrease", resourceCulture);
            }
        }
        
        internal static string Menu_Italic {
            get {
                return ResourceManager.GetString("Menu_Italic", resourceCulture);
            }
        }
        
        internal static string Menu_Left {
            get {
                return ResourceManager.GetString("Menu_Left", resourceCulture);
            }
        }
        
        internal static string Menu_New {
            get {
                return ResourceManager.GetString("Menu_New", resourceCulture);
            }
        }
        
        internal static string Menu_Normal {
            get {
                return ResourceManager.GetString("Menu_Normal", resourceCulture);
            }
        }
        
        internal static string Menu_Open {
            get {
                return ResourceManager.GetString("Menu_Open", resourceCulture);
            }
        }
        
        internal static string Menu_Paste {
            get {
                return ResourceManager.GetString("Menu_Paste", resourceCulture);
            }
        }
        
        internal static string Menu_Print {
            get {
                return ResourceManager.GetString("Menu_Print", resourceCulture);
            }
        }
        
        internal static string Menu_PrintShortCut {
            get {
                return ResourceManager.GetString("Menu_PrintShortCut", resourceCulture);
            }
        }
        
        internal static string Menu_Rename {
            get {
                return ResourceManager.GetString("Menu_Rename", resourceCulture);
            }
        }
        
        internal static string Menu_RenameTip {
            get {
                return ResourceManager.GetString("Menu_RenameTip", resourceCulture);
            }
        }
        
        internal static string Menu_Right {
            get {
                return ResourceManager.GetString("Menu_Right", resourceCulture);
            }
        }
        
        internal static string Menu_Save {
            get {
                return ResourceManager.GetString("Menu_Save", resourceCulture);
            }
        }
        
        internal static string Menu_Select {
            get {
                return ResourceManager.GetString("Menu_Select", resourceCulture);
            }
        }
        
        internal static string Menu_SelectAll {
            get {
                return ResourceManager.GetString("Menu_SelectAll", resourceCulture);
            }
        }
        
        internal static string Menu_SendBackward {
            get {
                return ResourceManager.GetString("Menu_SendBackward", resourceCulture);
            }
        }
        
        internal static string Menu_SendToBack {
            get {
                return ResourceManager.GetString("Menu_SendToBack", resourceCulture);
            }
        }
        
        internal static string Menu_SettingsShortcut {
            get {
                return ResourceManager.GetString("Menu_SettingsShortcut", resourceCulture);
            }
        }
        
        internal static string Menu_SingleSpacing {
            get {
                return ResourceManager.GetString("Menu_SingleSpacing", resourceCulture);
            }
        }
        
        internal static string Menu_Spacing {
            get {
                return ResourceManager.GetString("Menu_Spacing", resourceCulture);
            }
        }
        
        internal static string Menu_Strikeout {
            get {
                return ResourceManager.GetString("Menu_Strikeout", resourceCulture);
            }
        }
        
        internal static string Menu_Subscript {
            get {
                return ResourceManager.GetString("Menu_Subscript", resourceCulture);
            }
        }
        
        internal static string Menu_Superscript {
            get {
                return ResourceManager.GetString("Menu_Superscript", resourceCulture);
            }
        }
        
        internal static string Menu_Underline {
            get {
                return ResourceManager.GetString("Menu_Underline", resourceCulture);
            }
        }
        
        internal static string Menu_Undo {
            get {
                return ResourceManager.GetString("Menu_Undo", resourceCulture);
            }
        }
        
        internal static string Msg_AlreadyRunning {
            get {
                return ResourceManager.GetString("Msg_AlreadyRunning", resourceCulture);
            }
        }
        
        internal static string Msg_AskCloseProgram {
            get {
                return ResourceManager.GetString("Msg_AskCloseProgram", resourceCulture);
            }
        }
        
        internal static string Msg_AskSavingOrNot {
            get {
                return ResourceManager.GetString("Msg_AskSavingOrNot", resourceCulture);
            }
        }
        
        internal static string Msg_BlockClose {
            get {
                return ResourceManager.GetString("Msg_BlockClose", resourceCulture);
            }
        }
        
        internal static string Msg_ChangePaperWarning {
            get {
                return ResourceManager.GetString("Msg_ChangePaperWarning", resourceCulture);
            }
        }
        
        internal static string Msg_ChangeTemplate {
            get {
                return ResourceManager.GetString("Msg_ChangeTemplate", resourceCulture);
            }
        }
        
        internal static string Msg_CleanPrinterWarning {
            get {
                return ResourceManager.GetString("Msg_CleanPrinterWarning", resourceCulture);
            }
        }
        
        internal static string Msg_CoverOpened {
            get {
                return ResourceManager.GetString("Msg_CoverOpened", resourceCulture);
            }
        }
        
        internal static string Msg_DataCollectionDevice {
            get {
                return ResourceManager.GetString("Msg_DataCollectionDevice", resourceCulture);
            }
        }
        
        internal static string Msg_DataCollectionSW {
            get {
                return ResourceManager.GetString("Msg_DataCollectionSW", resourceCulture);
            }
        }
        
        internal static string Msg_DeleteWarning {
            get {
                return ResourceManager.GetString("Msg_DeleteWarning", resourceCulture);
            }
        }
        
        internal static string Msg_DownloadingFirmware {
            get {
                return ResourceManager.GetString("Msg_DownloadingFirmware", resourceCulture);
            }
        }
        
        internal static string Msg_DuplicateName {
            get {
                return ResourceManager.GetString("Msg_DuplicateName", resourceCulture);
            }
        }
        
        internal static string Msg_FaliedDownloadFirmwareFile {
            get {
                return ResourceManager.GetString("Msg_FaliedDownloadFirmwareFile", resourceCulture);
            }
        }
        
        internal static string Msg_FaliedFirmwareUpdate {
            get {
                return ResourceManager.GetString("Msg_FaliedFirmwareUpdate", resourceCulture);
            }
        }
        
        internal static string Msg_FileNameWarning {
            get {
                return ResourceManager.GetString("Msg_FileNameWarning", resourceCulture);
            }
        }
        
        internal static string Msg_FirmwareUpdating {
            get {
                return ResourceManager.GetString("Msg_FirmwareUpdating", resourceCulture);
            }
        }
        
        internal static string Msg_ImgOverCount {
            get {
                return ResourceManager.GetString("Msg_ImgOverCount", resourceCulture);
            }
        }
        
        internal static string Msg_LinkText {
            get {
                return ResourceManager.GetString("Msg_LinkText", resourceCulture);
            }
        }
        
        internal static string Msg_LowBatteryLevel {
            get {
                return ResourceManager.GetString("Msg_LowBatteryLevel", resourceCulture);
            }
        }
        
        internal static string Msg_LowBatteryStatus {
            get {
                return ResourceManager.GetString("Msg_LowBatteryStatus", resourceCulture);
            }
        }
        
        internal static string Msg_NoContentError {
            get {
                return ResourceManager.GetString("Msg_NoContentError", resourceCulture);
            }
        }
        
        internal static string Msg_NoCyrerioPrintDriverError {
            get {
                return ResourceManager.GetString("Msg_NoCyrerioPrintDriverError", resourceCulture);
            }
        }
        
        internal static string Msg_NotFoundFitPaperWarning {
            get {
                return ResourceManager.GetString("Msg_NotFoundFitPaperWarning", resourceCulture);
            }
        }
        
        internal static string Msg_OfflineCyrerioPrinterError {
            get {
                return ResourceManager.GetString("Msg_OfflineCyrerioPrinterError", resourceCulture);
            }
        }
        
        internal static string Msg_OpenedMemoWarning {
            get {
                return ResourceManager.GetString("Msg_OpenedMemoWarning", resourceCulture);
            }
        }
        
        internal static string Msg_OutOfPaper {
            get {
                return ResourceManager.GetString("Msg_OutOfPaper", resourceCulture);
            }
        }
        
        internal static string Msg_PermissionDenided {
            get {
                return ResourceManager.GetString("Msg_PermissionDenided", resourceCulture);
            }
        }
        
        internal static string Msg_RenameMemo {
            get {
                return ResourceManager.GetString("Msg_RenameMemo", resourceCulture);
            }
        }
        
        internal static string Msg_SavedLog {
            get {
                return ResourceManager.GetString("Msg_SavedLog", resourceCulture);
            }
        }
        
        internal static string Msg_SelectPrinterFormTitle {
            get {
                return ResourceManager.GetString("Msg_SelectPrinterFormTitle", resourceCulture);
            }
        }
        
        internal static string Msg_SubTitle {
            get {
                return ResourceManager.GetString("Msg_SubTitle", resourceCulture);
            }
        }
        
        internal static string Msg_SuccessFirmwareUpdate {
            get {
                return ResourceManager.GetString("Msg_SuccessFirmwareUpdate", resourceCulture);
            }
        }
        
        internal static string Msg_TakeScreenshotError {
            get {
                return ResourceManager.GetString("Msg_TakeScreenshotError", resourceCulture);
            }
        }
        
        internal static string Msg_TphOverheat {
            get {
                return ResourceManager.GetString("Msg_TphOverheat", resourceCulture);
            }
        }
        
        internal static string Msg_UnexpectedError {
            get {
                return ResourceManager.GetString("Msg_UnexpectedError", resourceCulture);
            }
        }
        
        internal static string Msg_WarningFirmwareUpdating {
            get {
                return ResourceManager.GetString("Msg_WarningFirmwareUpdating", resourceCulture);
            }
        }
        
        internal static string Msg_WarningOutOfPrintArea {
            get {
                return ResourceManager.GetString("Msg_WarningOutOfPrintArea", resourceCulture);
            }
        }
        
        internal static string Msg_WarningReadyToUpdate {
            get {
                return ResourceManager.GetString("Msg_WarningReadyToUpdate", resourceCulture);
            }
        }
        
        internal static string Msg_WarningTitle {
            get {
                return ResourceManager.GetString("Msg_WarningTitle", resourceCulture);
            }
        }
        
        internal static string Notify_Ignore {
            get {
                return ResourceManager.GetString("Notify_Ignore", resourceCulture);
            }
        }
        
        internal static string Notify_Introduction {
            get {
                return ResourceManager.GetString("Notify_Introduction", resourceCulture);
            }
        }
        
        internal static string Option_AgreeAndContinue {
            get {
                return ResourceManager.GetString("Option_AgreeAndContinue", resourceCulture);
            }
        }
        
        internal static string Option_AppVersion {
            get {
                return ResourceManager.GetString("Option_AppVersion", resourceCulture);
            }
        }
        
        internal static string Option_ChangeStorage {
            get {
                return ResourceManager.GetString("Option_ChangeStorage", resourceCulture);
            }
        }
        
        internal static string Option_CheckAutorun {
            get {
                return ResourceManager.GetString("Option_CheckAutorun", resourceCulture);
            }
        }
        
        internal static string Option_ConnectedPrinter {
            get {
                return ResourceManager.GetString("Option_ConnectedPrinter", resourceCulture);
            }
        }
        
        internal static string Option_ConnectedPrinterVersion {
            get {
                return ResourceManager.GetString("Option_ConnectedPrinterVersion", resourceCulture);
            }
        }
        
        internal static string Option_CurrentAppVerison {
            get {
                return ResourceManager.GetString("Option_CurrentAppVerison", resourceCulture);
            }
        }
        
        internal static string Option_CurrentFirmwareVersion {
            get {
                return ResourceManager.GetString("Option_CurrentFirmwareVersion", resourceCulture);
            }
        }
        
        internal static string Option_DataCollectionSettings {
            get {
                return ResourceManager.GetString("Option_DataCollectionSettings", resourceCulture);
            }
        }
        
        internal static string Option_DefaultFormatSetting {
            get {
                return ResourceManager.GetString("Option_DefaultFormatSetting", resourceCulture);
            }
        }
        
        internal static string Option_DefaultStorage {
            get {
                return ResourceManager.GetString("Option_DefaultStorage", resourceCulture);
            }
        }
        
        internal static string Option_Dropbox {
            get {
                return ResourceManager.GetString("Option_Dropbox", resourceCulture);
            }
        }
        
        internal static string Option_FirmwareUpdate {
            get {
                return ResourceManager.GetString("Option_FirmwareUpdate", resourceCulture);
            }
        }
        
        internal static string Option_FirmwareUpdateExplanation {
            get {
                return ResourceManager.GetString("Option_FirmwareUpdateExplanation", resourceCulture);
            }
        }
        
        internal static string Option_Font {
            get {
                return ResourceManager.GetString("Option_Font", resourceCulture);
            }
        }
        
        internal static string Option_FontSize {
            get {
                return ResourceManager.GetString("Option_FontSize", resourceCulture);
            }
        }
        
        internal static string Option_InstallableFirmwareVersion {
            get {
                return ResourceManager.GetString("Option_InstallableFirmwareVersion", resourceCulture);
            }
        }
        
        internal static string Option_InstalledPrinter {
            get {
                return ResourceManager.GetString("Option_InstalledPrinter", resourceCulture);
            }
        }
        
        internal static string Option_LabelAutorun {
            get {
                return ResourceManager.GetString("Option_LabelAutorun", resourceCulture);
            }
        }
        
        internal static string Option_LabelShortCutKeys {
            get {
                return ResourceManager.GetString("Option_LabelShortCutKeys", resourceCulture);
            }
        }
        
        internal static string Option_License {
            get {
                return ResourceManager.GetString("Option_License", resourceCulture);
            }
        }
        
        internal static string Option_OK {
            get {
                return ResourceManager.GetString("Option_OK", resourceCulture);
            }
        }
        
        internal static string Option_Path {
            get {
                return ResourceManager.GetString("Option_Path", resourceCulture);
            }
        }
        
        internal static string Option_PrinterInformation {
            get {
                return ResourceManager.GetString("Option_PrinterInformation", resourceCulture);
            }
        }
        
        internal static string Option_ServiceUseAgreement {
            get {
                return ResourceManager.GetString("Option_ServiceUseAgreement", resourceCulture);
            }
        }
        
        internal static string Option_StartFirmwareUpdate {
            get {
                return ResourceManager.GetString("Option_StartFirmwareUpdate", resourceCulture);
            }
        }
        
        internal static string Option_TermsOfService {
            get {
                return ResourceManager.GetString("Option_TermsOfService", resourceCulture);
            }
        }
        
        internal static string Option_TryAgain {
            get {
                return ResourceManager.GetString("Option_TryAgain", resourceCulture);
            }
        }
        
        internal static string Option_UpdateMsg {
            get {
                return ResourceManager.GetString("Option_UpdateMsg", resourceCulture);
            }
        }
        
        internal static string Option_UseDefaultFont {
            get {
                return ResourceManager.GetString("Option_UseDefaultFont", resourceCulture);
            }
        }
        
        internal static string Settings_Help {
            get {
                return ResourceManager.GetString("Settings_Help", resourceCulture);
            }
        }
        
        internal static string Settings_MyMemo {
            get {
                return ResourceManager.GetString("Settings_MyMemo", resourceCulture);
            }
        }
        
        internal static string Settings_Settings {
            get {
                return ResourceManager.GetString("Settings_Settings", resourceCulture);
            }
        }
        
        internal static string Settings_Template {
            get {
                return ResourceManager.GetString("Settings_Template", resourceCulture);
            }
        }
        
        internal static string TermsOfService {
            get {
                return ResourceManager.GetString("TermsOfService", resourceCulture);
            }
        }
        
        internal static string Tip_1x3 {
            get {
                return ResourceManager.GetString("Tip_1x3", resourceCulture);
            }
        }
        
        internal static string Tip_2x3 {
            get {
                return ResourceManager.GetString("Tip_2x3", resourceCulture);
            }
        }
        
        internal static string Tip_3x1 {
            get {
                return ResourceManager.GetString("Tip_3x1", resourceCulture);
            }
        }
        
        internal static string Tip_3x2 {
            get {
                return ResourceManager.GetString("Tip_3x2", resourceCulture);
            }
        }
        
        internal static string Tip_3x3 {
            get {
                return ResourceManager.GetString("Tip_3x3", resourceCulture);
            }
        }
        
        internal static string Tip_3x4 {
            get {
                return ResourceManager.GetString("Tip_3x4", resourceCulture);
            }
        }
        
        internal static string Tip_4x3 {
            get {
                return ResourceManager.GetString("Tip_4x3", resourceCulture);
            }
        }
        
        internal static string Tip_Blue {
            get {
                return ResourceManager.GetString("Tip_Blue", resourceCulture);
            }
        }
        
        internal static string Tip_Cancel {
            get {
                return ResourceManager.GetString("Tip_Cancel", resourceCulture);
            }
        }
        
        internal static string Tip_ChangePaper {
            get {
                return ResourceManager.GetString("Tip_ChangePaper", resourceCulture);
            }
        }
        
        internal static string Tip_ChangeSticky {
            get {
                return ResourceManager.GetString("Tip_ChangeSticky", resourceCulture);
            }
        }
        
        internal static string Tip_ChangeTemplate {
            get {
                return ResourceManager.GetString("Tip_ChangeTemplate", resourceCulture);
            }
        }
        
        internal static string Tip_Close {
            get {
                return ResourceManager.GetString("Tip_Close", resourceCulture);
            }
        }
        
        internal static string Tip_ColorTab {
            get {
                return ResourceManager.GetString("Tip_ColorTab", resourceCulture);
            }
        }
        
        internal static string Tip_ComboBox {
            get {
                return ResourceManager.GetString("Tip_ComboBox", resourceCulture);
            }
        }
        
        internal static string Tip_Copies {
            get {
                return ResourceManager.GetString("Tip_Copies", resourceCulture);
            }
        }
        
        internal static string Tip_Green {
            get {
                return ResourceManager.GetString("Tip_Green", resourceCulture);
            }
        }
        
        internal static string Tip_LoadImage {
            get {
                return ResourceManager.GetString("Tip_LoadImage", resourceCulture);
            }
        }
        
        internal static string Tip_LoadMemo {
            get {
                return ResourceManager.GetString("Tip_LoadMemo", resourceCulture);
            }
        }
        
        internal static string Tip_More {
            get {
                return ResourceManager.GetString("Tip_More", resourceCulture);
            }
        }
        
        internal static string Tip_New {
            get {
                return ResourceManager.GetString("Tip_New", resourceCulture);
            }
        }
        
        internal static string Tip_Pink {
            get {
                return ResourceManager.GetString("Tip_Pink", resourceCulture);
            }
        }
        
        internal static string Tip_Print {
            get {
                return ResourceManager.GetString("Tip_Print", resourceCulture);
            }
        }
        
        internal static string Tip_PrintInst {
            get {
                return ResourceManager.GetString("Tip_PrintInst", resourceCulture);
            }
        }
        
        internal static string Tip_Save {
            get {
                return ResourceManager.GetString("Tip_Save", resourceCulture);
            }
        }
        
        internal static string Tip_Screenshot {
            get {
                return ResourceManager.GetString("Tip_Screenshot", resourceCulture);
            }
        }
        
        internal static string Tip_ScreenshotTab {
            get {
                return ResourceManager.GetString("Tip_ScreenshotTab", resourceCulture);
            }
        }
        
        internal static string Tip_ToggleEditMode {
            get {
                return ResourceManager.GetString("Tip_ToggleEditMode", resourceCulture);
            }
        }
        
        internal static string Tip_UtilityTab {
            get {
                return ResourceManager.GetString("Tip_UtilityTab", resourceCulture);
            }
        }
        
        internal static string Tip_White {
            get {
                return ResourceManager.GetString("Tip_White", resourceCulture);
            }
        }
        
        internal static string Tip_Yellow {
            get {
                return ResourceManager.GetString("Tip_Yellow", resourceCulture);
            }
        }
        
        internal static string Title_SaveAs {
            get {
                return ResourceManager.GetString("Title_SaveAs", resourceCulture);
            }
        }
        
        internal static string Update_Application {
            get {
                return ResourceManager.GetString("Update_Application", resourceCulture);
            }
        }
        
        internal static string Update_AskUpdate {
            get {
                return ResourceManager.GetString("Update_AskUpdate", resourceCulture);
            }
        }
        
        internal static string Update_Confirm {
            get {
                return ResourceManager.GetString("Update_Confirm", resourceCulture);
            }
        }
        
        internal static string Update_Fail {
            get {
                return ResourceManager.GetString("Update_Fail", resourceCulture);
            }
        }
        
        internal static string Update_Firmware {
            get {
                return ResourceManager.GetString("Update_Firmware", resourceCulture);
            }
        }
        
        internal static string Update_Internet {
            get {
                return ResourceManager.GetString("Update_Internet", resourceCulture);
            }
        }
        
        internal static string Update_Printer {
            get {
                return ResourceManager.GetString("Update_Printer", resourceCulture);
            }
        }
        
        internal static string Update_Success {
            get {
                return ResourceManager.GetString("Update_Success", resourceCulture);
            }
        }
        
        internal static string Update_Unnecessary {
            get {
                return ResourceManager.GetString("Update_Unnecessary", resourceCulture);
            }
        }
    }
}
