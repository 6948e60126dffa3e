/*
 * Lists the messages for rule breaks found when a workflow of Start, End, decision and Run Task
 * objects is checked. Each member holds its text in a LocalizedDescriptionAttribute.EnumLabels
 * attribute, and values are numbered 1 through 21 in declaration order.
 */
namespace TA.TaskMigration

{
    /// <summary>

    /// Class containing error messages encountered while validating the current workflow

    /// </summary>

    internal enum ValidatErrorMsg

    {

        [LocalizedDescriptionAttribute.EnumLabels("Start cannot have any incoming arrow.")]

        NoIncomingArrowForStart = 1,



        [LocalizedDescriptionAttribute.EnumLabels("Start must have one outgoing arrow.")]

        OneOutgoingArrowForStart,



        [LocalizedDescriptionAttribute.EnumLabels("Start cannot have more than one outgoing arrow.")]

        MoreThanOneOutgoinArrowForStart,



        [LocalizedDescriptionAttribute.EnumLabels("End must have one incoming arrow.")]

        OneIncomingArrowForEnd,



        [LocalizedDescriptionAttribute.EnumLabels("End cannot have any outgoing arrow.")]

        NoOutgoingArrowForEnd,



        /// <summary>
        /// A {0} in the text is a composite-format placeholder, so the object's name must be
        /// supplied through string.Format or similar. If the text is shown without formatting,
        /// "{0}" appears literally.
        /// </summary>
        [LocalizedDescriptionAttribute.EnumLabels("{0} should have at least one incoming arrow.")]

        OneIncomingArrowForIf,



        [LocalizedDescriptionAttribute.EnumLabels("{0} should have two outgoing arrows; one for True and one for False.")]

        TwoOutgoingArrowForIf,



        /// <summary>
        /// Unlike its neighbours, this text has no {0}; it names the object with the fixed words
        /// "&lt;Condition&gt;", so formatting it with a name changes nothing.
        /// </summary>
        [LocalizedDescriptionAttribute.EnumLabels("<Condition> should have two outgoing arrows; one for True and one for False.")]

        MoreThanTwoOutgoingArrowForIf,



        [LocalizedDescriptionAttribute.EnumLabels("{0} should have at least one incoming arrow.")]

        OneIncomingArrowForRunTask,



        [LocalizedDescriptionAttribute.EnumLabels("{0} should have two outgoing arrows; one for Successful and one for Unsuccessful.")]

        TwoOutgoingArrowForRunTask,



        /// <summary>
        /// As with the member above, "&lt;Run Test&gt;" is fixed text, not a placeholder.
        /// </summary>
        [LocalizedDescriptionAttribute.EnumLabels("<Run Test> should have two outgoing arrows; one for Successful and one for Unsuccessful.")]

        MoreThanTwoOutgoingArrowForRunTask,



        [LocalizedDescriptionAttribute.EnumLabels("{0} outgoing arrow 'True' not connected to any object.")]

        OutGoingArrowTrue,



        [LocalizedDescriptionAttribute.EnumLabels("{0} outgoing arrow 'False' not connected to any object.")]

        OutGoingArrowFalse,



        [LocalizedDescriptionAttribute.EnumLabels("Start outgoing arrow must point to Run Test or IF Condition.")]

        StartOutGoingArrow,



        [LocalizedDescriptionAttribute.EnumLabels("{0} outgoing 'Successful' arrow is not connected to any object.")]

        OutGoingArrowSuccessful,



        [LocalizedDescriptionAttribute.EnumLabels("{0} outgoing 'Unsuccessful' arrow is not connected to any object.")]

        OutGoingArrowUnsuccessful,



        [LocalizedDescriptionAttribute.EnumLabels("{0} both outgoing 'Successful' and 'Unsuccessful' arrows cannot be connected to self object.")]

        OutgoingArrowSelfConnectRunTask,



        [LocalizedDescriptionAttribute.EnumLabels("{0} both outgoing 'True' and 'False' arrows cannot be connected to self object.")]

        OutgoingArrowSelfConnectIf,



        /// <summary>
        /// The three checks that an object exists at all come last, as 19, 20 and 21, after the
        /// arrow rules.
        /// </summary>
        [LocalizedDescriptionAttribute.EnumLabels("Start does not exists.")]

        StartNotExists,



        [LocalizedDescriptionAttribute.EnumLabels("End does not exists.")]

        EndNotExists,



        [LocalizedDescriptionAttribute.EnumLabels("A workflow should have at least one Run Task object.")]

        RunTaskNotExists,



    }

}
