/*
 * Lists user roles; NotInited is zero, so an unassigned role field reads as NotInited.
 */
using System.Reflection;

namespace BillAnalyserWebApp.Code.Data
{
    /// <summary>
    /// Роль пользователя.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public enum UserRole
    {
        NotInited = 0,
        Admin = 1,
        Abonent = 2,
        Anonymous = 3
    }
}
