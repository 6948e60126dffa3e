/*
 * Declares the fixed texts and numeric codes of a web recorder: user prompts, error messages,
 * recording types, playback event types and command indexes. Each message or command member
 * carries a WebRecorderAttributes.StringValue attribute holding its display text, so that text can
 * be read from the member through reflection instead of being kept in a separate lookup table.
 * Several enums set their numeric values by hand, so their starting points and gaps matter to
 * anything that stores or compares these numbers.
 */
using System;

using System.IO;

using KeyStrings;


namespace TA.TaskMigration

{

    /// <summary>

    ///  Enum containing the information messages shown while recording

    /// </summary>

    public enum WebRecorderInfoMessages

    {

        /// <summary>
        /// Numbering starts at 1, not 0, so the default value 0 of this enum matches no member.
        /// Each following member counts up by one, reaching 26 for InvalidSessionName.
        /// </summary>
        [WebRecorderAttributes.StringValue("Please enter a valid URL.")]

        NotValidURL = 1,

        [WebRecorderAttributes.StringValue("Please capture control information by clicking on 'Capture' button.")]

        PleaseCaptureControl,

        [WebRecorderAttributes.StringValue("Please capture table by clicking on 'Capture Table' button.")]

        PleaseCaptureTable,

        [WebRecorderAttributes.StringValue("Please capture data by clicking on 'Capture' button.")]

        PleaseCaptureData,

        /// <summary>
        /// The attribute text is joined from two literals with +, which is allowed because a
        /// concatenation of constant strings is itself a constant.
        /// </summary>
        [WebRecorderAttributes.StringValue("Unable to find Internet Explorer window. Please click on Launch button to open Internet" +

        " Explorer and try again to capture control.")]

        UnableToFindIEWindow,

        [WebRecorderAttributes.StringValue("No action selected. Select atleast one action.")]

        NoActionSelected,

        [WebRecorderAttributes.StringValue("Please select a variable from the list.")]

        SelectVariable,

        [WebRecorderAttributes.StringValue("No checkbox status selected. Select checkbox status from list.")]

        NoCheckBoxStatusSelected,

        [WebRecorderAttributes.StringValue("Action text should not be empty.")]

        InsertActionText,

        [WebRecorderAttributes.StringValue("No search option selected. Select atleast one search option.")]

        SelectSearchOption,

        [WebRecorderAttributes.StringValue("Insert at least one tag attribute.")]

        InsertTagAttribute,

        [WebRecorderAttributes.StringValue("Please select the Page Title from the drop down list.")]

        SelectPageTitle,

        [WebRecorderAttributes.StringValue("Page URL should not be empty.")]

        InsertPageURL,

        [WebRecorderAttributes.StringValue("Please enter a valid collection index.")]

        NotaValidCollectionIndex,

        [WebRecorderAttributes.StringValue("Select Page Title / Type New")]

        SelectPageTitleOrTypeNew,

        /// <summary>
        /// SelectAction has the same text as NoActionSelected, so the text alone cannot tell the
        /// two apart. Compare the members (16 and 6), not their strings.
        /// </summary>
        [WebRecorderAttributes.StringValue("No action selected. Select atleast one action.")]

        SelectAction,

        [WebRecorderAttributes.StringValue("Variable already selected. Please select different variable from the list.")]

        VariableAlreadySelected,

        [WebRecorderAttributes.StringValue("Please enter the value.")]

        NoValueEnter,

        [WebRecorderAttributes.StringValue("Please enter a valid control name.")]

        NotaValidControlName,

        [WebRecorderAttributes.StringValue("Please enter a valid control id.")]

        NotaValidControlId,

        [WebRecorderAttributes.StringValue("Please enter a valid tag name.")]

        NotaValidTagName,

        [WebRecorderAttributes.StringValue("Please enter a valid tag attribute name.")]

        NotaValidTagAttributeName,

        [WebRecorderAttributes.StringValue("Please select a valid attribute name.")]

        SelectValidTagAttributeName,

        [WebRecorderAttributes.StringValue("Please select a valid tag name.")]

        SelectValidTagName,

        [WebRecorderAttributes.StringValue("Please enter a valid item index.")]

        NotaValidItemIndex,

        [WebRecorderAttributes.StringValue("Please enter a valid session name.")]

        InvalidSessionName,

    }



    /// <summary>

    /// Class containing error messages encountered while validating the current recording

    /// </summary>   

    public enum WebRecorderErrorMessages

    {

        /// <summary>
        /// Values run from 1 to 12 in declaration order, then UnableToExecuteFindBrokenLinkCommand
        /// is set to 14, so no member has the value 13.
        /// </summary>
        [WebRecorderAttributes.StringValue("Unable to establish a pattern. Please try again.")]

        PatternMismatch = 1,

        [WebRecorderAttributes.StringValue("IE has encountered a problem during recording. Continue?")]

        IEEncouteredProblem,

        /// <summary>
        /// This text begins mid-sentence with "is a", so it reads as a sentence only when a
        /// variable name is put in front of it.
        /// </summary>
        [WebRecorderAttributes.StringValue("is a $System Variables$. Please Enter a Valid Name.")]

        SystemVariable,

        [WebRecorderAttributes.StringValue("Variable with this name is already defined. Please Change the Name.")]

        DefinedVariable,

        [WebRecorderAttributes.StringValue("Invalid Name. The Name should not begin with Numbers.")]

        NumberVariable,

        [WebRecorderAttributes.StringValue("Please specify a valid Variable name.")]

        InvalidVariable,

        [WebRecorderAttributes.StringValue("Invalid file type. Please enter file name with a .csv extension.")]

        InvalidCsvFileName,

        [WebRecorderAttributes.StringValue("No variable selected. Please select variable from the dropdown.")]

        NoVariableSelected,

        [WebRecorderAttributes.StringValue("Please enter URL to record task.")]

        NoURLEntered,

        [WebRecorderAttributes.StringValue("Unable to find Internet Explorer to execute this command")]

        UnableToFindIE,

        [WebRecorderAttributes.StringValue("Unable to locate one or more defined items of the web control.")]

        UnableToLocateItem,

        /// <summary>
        /// The text contains the marker '&lt;AAPageURL&gt;' as plain characters; the attribute
        /// itself does nothing to replace it with a real address.
        /// </summary>
        [WebRecorderAttributes.StringValue("Error while loading '<AAPageURL>' page. Please check internet connectivity and speed then try again.")]

        ErrorWhileLoadingPage,

        [WebRecorderAttributes.StringValue("Unable to execute find broken link command.")]

        UnableToExecuteFindBrokenLinkCommand = 14,

    }



    /// <summary>

    /// Enum containing the recording types

    /// </summary>

    public enum WebRecordingAction

    {

        /// <summary>
        /// With no explicit values this enum starts at 0, so RegularRecording is also the default
        /// value and ManageWebControl is 7.
        /// </summary>
        RegularRecording,

        ExtractData,

        ExtractTable,

        CheckPoint,

        DOMExplorer,

        ExtractMultipleData,

        ExtractSource,

        ManageWebControl

    }



    /// <summary>

    /// Enum containing the event types for Playback Status in Play Browser Page

    /// </summary>

    public enum WebPlayerEventType

    {

        /// <summary>
        /// Error is set to 1, so Success is 2 and SetExtractMultipleDataTable is 6; a value of 0
        /// names no member.
        /// </summary>
        Error = 1,

        Success,

        SetVariable,

        SetTable,

        SetIfControlFoundTrueFalse,

        SetExtractMultipleDataTable

    }



    /// <summary>

    /// Enum containing web recorder command indexes

    /// </summary>

    public enum WebRecorderCommandIndex

    {
        /// <summary>
        /// OpenBrowser is 1 and the members count up to GoBack at 8. NavigateURL is then set to 10,
        /// leaving 9 unused, so ExtractSource is 11 and SearchByCaption is 12.
        /// </summary>
        [WebRecorderAttributes.StringValue("Open Browser")]
        OpenBrowser = 1,

                           
        [WebRecorderAttributes.StringValue("Close Browser")]
        CloseBrowser,

        [WebRecorderAttributes.StringValue("Manage Web Controls")]
        ManageWebControls,

        [WebRecorderAttributes.StringValue("Extract Table")]
        ExtractTable, 

        [WebRecorderAttributes.StringValue("Download File")]
        DownloadFile,

        [WebRecorderAttributes.StringValue("Extract Data")]
        ExtractData,

        [WebRecorderAttributes.StringValue("Find Broken Link")]                      
        FindBrokenLink,

        [WebRecorderAttributes.StringValue("Go Back")]      
        GoBack,

        [WebRecorderAttributes.StringValue("Navigate URL")]            
        NavigateURL = 10,

        [WebRecorderAttributes.StringValue("Extract Source")]             
        ExtractSource,

        [WebRecorderAttributes.StringValue("Search By Caption")]            
        SearchByCaption               
    }
}
