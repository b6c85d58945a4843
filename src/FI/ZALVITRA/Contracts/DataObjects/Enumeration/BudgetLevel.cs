/*
 * Four levels numbered 0 to 3: User, Designer, Admin and Manager.
 */
namespace FI.ZALVITRA.Contracts.DataObjects.Enumeration
{
    public enum BudgetLevel
    {
        User    = 0,
        Designer= 1,
        Admin   = 2,
        Manager = 3,
    }
}
