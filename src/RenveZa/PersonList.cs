using System.Collections.Generic;
using System.Data.OleDb;

namespace RenveZa
{
    /// <summary>
    /// Represents a list of Person objects.
    /// </summary>
    class PersonList : List<Person>
    {
        #region Fields

        private List<Person> persons = new List<Person>();
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PersonList"/> class.
        /// </summary>
        /// <param name="without">if set to <c>true</c> [without].</param>
        public PersonList(bool without)
        {
            LoadAllWithoutAddress();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PersonList"/> class.
        /// </summary>
        public PersonList()
        {
            LoadAll();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Loads all.
        /// </summary>
        public void LoadAll()
        {
            // A null or closed reader leaves the list empty. Persons are appended in reader order,
            // and calling a load again adds the same persons a second time.
            // Closing the reader closes its connection too.
            using (OleDbDataReader rdr = Person.getReader())
            if (rdr != null)
            {
                if (!rdr.IsClosed)
                {
                    while (rdr.Read())
                    {
                        Person person = new Person();

                        if (rdr != null)
                            person.setPerson(rdr);

                        this.Add(person);
                    }
                }
            }
        }

        /// <summary>
        /// Loads all customers withou their addresses
        /// </summary>
        public void LoadAllWithoutAddress()
        {
            using (OleDbDataReader rdr = Person.getReader())
            if (rdr != null)
            {
                if (!rdr.IsClosed)
                {
                    while (rdr.Read())
                    {
                        Person person = new Person();

                        if (rdr != null)
                            person.setPersonWithoutAddress(rdr);

                        this.Add(person);
                    }
                }
            }
        }

        #endregion
    }
}
