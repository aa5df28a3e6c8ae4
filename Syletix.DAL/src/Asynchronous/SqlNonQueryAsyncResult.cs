/*
 * Holds what a Begin method of SyletixDAL started: the IAsyncResult from BeginExecuteNonQuery,
 * plus the connection and command it runs on. All three values are set only by the constructor and
 * are read-only afterwards. spCallback closes the connection when the command completes, so the
 * holder is a way to observe or wait on the run, not to own its resources.
 */
using System;

namespace Syletix.DAL.Asynchronous
{
    public class SqlNonQueryAsyncResult
    {
        #region Fields (3) 

        private IAsyncResult _result=null;
        private System.Data.SqlClient.SqlCommand _command =null;
        private System.Data.SqlClient.SqlConnection _connection=null;

        #endregion Fields 

        #region Properties (3) 

        public IAsyncResult asyncResult
        {
            get { return _result; }
        }

        public System.Data.SqlClient.SqlCommand sqlCommand
        {
            get { return _command; }
        }

        public System.Data.SqlClient.SqlConnection sqlConnection
        {
            get { return _connection; }
        }

        #endregion Properties 

        #region Constructors (1) 

        /// <summary>
        /// Arguments are stored as given; none of them is checked for null.
        /// </summary>
        public SqlNonQueryAsyncResult(IAsyncResult r,System.Data.SqlClient.SqlConnection conn,System.Data.SqlClient.SqlCommand c )
        {
            _command = c;
            _result = r;
            _connection = conn;   
        }

        #endregion Constructors 
    }
}
