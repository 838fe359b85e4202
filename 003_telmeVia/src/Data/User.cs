/*
 * Models a user as a role, a display name and an optional abonent id, all fixed once the
 * constructor runs. The role checks compare the stored role, and the parameterless constructor and
 * GetAnonymous build an anonymous user with no abonent id.
 */
using System;
using telmeVia.Auth;

namespace telmeVia.Data {
    public class User {
        private UserRole userRole;
        
        public bool IsAdmin {
            get {
                return this.userRole == UserRole.Admin;
            }
        }
        public bool IsAbonent {
            get {
                return this.userRole == UserRole.Abonent;
            }
        }
        public bool IsAnonymous {
            get {
                return this.userRole == UserRole.Anonymous;
            }
        }

        /// <summary>
        /// True for any role other than Anonymous, not only for Admin or Abonent.
        /// </summary>
        public bool IsAbonentOrAdmin {
            get {
                return !this.IsAnonymous;
            }
        }

        string name;
        public string Name {
            get {
                return this.name;
            }
        }

        /// <summary>
        /// Null for users built by the parameterless constructor.
        /// </summary>
        Nullable<long> abonentId;
        public Nullable<long> AbonentId {
            get {
                return abonentId;
            }
        }

        public User() : this("Анонимный пользователь", UserRole.Anonymous, null) { }

        /// <summary>
        /// Role and abonent id are stored without checking that they match each other.
        /// </summary>
        public User(string name, UserRole userRole, Nullable<long> abonentId) {
            this.name = name;
            this.userRole = userRole;
            this.abonentId = abonentId;
        }

        internal static User GetAnonymous() {
            return new User();
        }
    }
}
