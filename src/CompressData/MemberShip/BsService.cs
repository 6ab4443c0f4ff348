/*
 * Declares the four Completed-event delegate types, each taking the sender and the event arguments
 * class whose name matches its own.
 */
namespace CompressData.MemberShip
{
    // The handlers of the Completed events that BsService.Designer.cs declares.
    public delegate void checkUserCompletedEventHandler(object sender, checkUserCompletedEventArgs e);

    public delegate void CheckUserNameToCreateFKSCompletedEventHandler(object sender, CheckUserNameToCreateFKSCompletedEventArgs e);

    public delegate void checkUserSalaryCompletedEventHandler(object sender, checkUserSalaryCompletedEventArgs e);

    public delegate void checkUserTaklifiCompletedEventHandler(object sender, checkUserTaklifiCompletedEventArgs e);
}
