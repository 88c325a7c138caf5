/*
 * Maps rows of the EmployeesView table as lazily loaded entities whose key comes from the
 * database.
 */
using NHibernate.Mapping.Attributes;

namespace NHibernateStudy {
    [Class(Table = "EmployeesView",
          NameType = typeof(EmployeeView), Lazy = true)]
    public class EmployeeView : DomainModel {
        /// <summary>
        /// The native generator leaves key creation to whatever strategy the database dialect
        /// supports, so ID is not set by code.
        /// </summary>
        [Id(Name = "ID", Column = "EmployeeID")]
        [Generator(1, Class = "native")]
        public virtual int ID { get; set; }

        [Property]
        public virtual string FullName { get; set; }

        [Property]
        public virtual string FirstName { get; set; }

        [Property]
        public virtual string LastName { get; set; }

        [Property]
        public virtual string Title { get; set; }

        public override string ToString() {
            return this.FullName;
        }
    }
}
