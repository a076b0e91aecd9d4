/*
 * Replaces a user's stored password hash after two checks. When requested, the supplied old
 * password must hash to the stored PHash, and the new password must equal its repetition. The
 * first failed check is returned as a PWDIssue with PHash unchanged.
 */
using GalviDex.Platform.WTEntities;
using GalviDex.Shared.Enums;

namespace GalviDex.Platform.Business.BusinessService
{
    public class UserService : BaseBusinessService
    {
        public PWDIssue ChangePassword(AppUser appUser, string oldPassword, string newPassword, string passwordRepeat, bool isEnterOldPassword)
        {
            if (isEnterOldPassword)
            {
                var oldPwdHash = appUser.CreatePasswordHash(oldPassword);
                if (oldPwdHash != appUser.PHash)
                {
                    return PWDIssue.OldPwd;
                }
            }

            if (newPassword != passwordRepeat)
            {
                return PWDIssue.NewPwd;
            }
            appUser.PHash = appUser.CreatePasswordHash(newPassword);

            return PWDIssue.None;

        }
    }
}
