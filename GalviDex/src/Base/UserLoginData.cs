/*
 * Holds a user id and password, both empty by default and after Clear; IsPasswordless is true when
 * both are null or empty.
 */
namespace GalviDex.Base
{
    public class UserLoginData
    {
        public virtual string UserId { get; set; }
        public virtual string Password { get; set; }
        
        public bool IsPasswordless {
            get { return string.IsNullOrEmpty(UserId) && string.IsNullOrEmpty(Password); }
        }

        public UserLoginData()
        {
            UserId = "";
            Password = "";
        }

        public UserLoginData(string userId, string password)
        {
            UserId = userId;
            Password = password;
        }

        /// <summary>
        /// Virtual, so ConnectionData can clear its own fields as well.
        /// </summary>
        public virtual void Clear()
        {
            UserId = "";
            Password = "";
        }
    }
}
