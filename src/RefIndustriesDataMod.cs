namespace lorvimex
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using Npgsql;
    using NpgsqlTypes;

    /// <summary>
    /// Класс реализует интерфейс работы с отраслями,
    /// который предоставляется сервером приложения.
    /// </summary>
    class RefIndustriesDataMod
    {
        // Рабочая схема БД, куда входят хранимые процедуры для выполнения работ
        private const string m_workSchema = "\"DATA-KATALOG\".";
        
        // Менеджер подключений, необходимый для взаимодействия с сервером
        private ConnectionMgr m_connMgr;
        
        // Сет данных, который получается в результате запросов к источникам
        public DataSet m_dsData = new DataSet();

        /// <summary>
        /// Конструктор, получающий в качестве входного параметра менеджер подключений,
        /// необходимый для реализации взаимодействия с сервером.
        /// </summary>
        /// <param name="connMgr">Менеджер подключений</param>
        public RefIndustriesDataMod(ConnectionMgr connMgr)
        {
            // All calls of this object go through this manager; the object does not create
            // connections itself.
            m_connMgr = connMgr;
        }

        /// <summary>
        /// Метод открывает очередную транзакцию.
        /// </summary>
        /// <returns>Номер открытой транзакции.</returns>
        public int BeginTrans()
        {
            // The returned number identifies the transaction. Pass it as connNo to the data
            // methods and then to Commit or Rollback.
            return m_connMgr.BeginTrans2();
        }

        /// <summary>
        /// Метод подтверждает изменения, выполненные 
        /// в рамках транзакции под номером connNo.
        /// </summary>
        /// <param name="connNo">Номер транзакции</param>
        public void Commit(int connNo)
        {
            // Commits only the transaction with this number; other open transactions are not
            // affected.
            m_connMgr.Commit(connNo);
        }

        /// <summary>
        /// Метод отменяет изменения, выполненные
        /// в рамках транзакции под номером connNo.
        /// </summary>
        /// <param name="connNo">Номер транзакции</param>
        public void Rollback(int connNo)
        {
            // Undoes everything done under this number, including changes whose methods returned
            // true.
            m_connMgr.Rollback(connNo);
        }

        /// <summary>
        /// Метод возвращает менеджер подключений,
        /// используемый для взаимодействия с сервером.
        /// </summary>
        /// <returns>Менеджер подключений</returns>
        public ConnectionMgr GetConnMgr()
        {
            // Gives callers the same manager, so their own commands can share the transactions
            // opened here.
            return m_connMgr;
        }

        /// <summary>
        /// Метод получает список отраслей
        /// </summary>
        /// <param name="userId">Идентификатор пользователя</param>
        /// <param name="trans">Признак - выполняется ли запрос в клиентской транзакции или в режиме autocommit</param>
        /// <param name="connNo">Если запрос выполняется в транзакции, то здесь указывается ее номер</param>
        /// <returns>Количество полученных строк</returns>
        public int SelectIndustries(int userId, bool trans, int connNo)
        {
            int rowsCnt = 0;
            // Вызываем хранимую процедуру сервера приложения
            try
            {
                NpgsqlCommand cmd = new NpgsqlCommand();
                // The schema and procedure names are double-quoted, so PostgreSQL keeps their
                // mixed case. Without the quotes they would be folded to lower case and not found.
                cmd.CommandText = m_workSchema + "\"Ref_SelectIndustries\"";
                cmd.CommandType = CommandType.StoredProcedure;
                // The trans flag selects the client transaction numbered connNo; connNo is only
                // meaningful when trans is true.
                cmd.Connection = m_connMgr.GetConnection(trans, connNo);

                NpgsqlParameter p1 = new NpgsqlParameter();
                p1.NpgsqlDbType = NpgsqlDbType.Integer;
                // Parameters are bound by name, so each name must match the procedure's argument
                // name exactly.
                p1.ParameterName = "user_id";
                p1.Direction = ParameterDirection.Input;
                p1.Value = userId;
                cmd.Parameters.Add(p1);

                NpgsqlDataAdapter da = new NpgsqlDataAdapter(cmd);
                // The data set is cleared before filling so rows from an earlier call are not
                // merged with the new ones. If the call fails after this line, m_dsData stays
                // empty.
                m_dsData.Clear();
                da.Fill(m_dsData);
                // Only the first table of the result is counted. If the procedure returns no
                // result set, Tables[0] throws, the handler shows it and 0 is returned.
                rowsCnt = m_dsData.Tables[0].Rows.Count;
            }
            catch (NpgsqlException npgsqlex)
            {
                MessageBox.Show("RefIndustriesDataMod::SelectIndustries\n\n" + npgsqlex.Message, 
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show("RefIndustriesDataMod::SelectIndustries\n\n" + ex.Message,
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Errors never reach the caller. A count of 0 can mean an empty catalog or a failure
            // that has already been shown to the user.
            return rowsCnt;
        }

        /// <summary>
        /// Метод создает новую отрасль
        /// </summary>
        /// <param name="industryName">Наименование отрасли</param>
        /// <param name="userId">Идентификатор пользователя, который выполняет данный запрос</param>
        /// <param name="trans">Признак - выполняется ли запрос в клиентской транзакции или в режиме autocommit</param>
        /// <param name="connNo">Если запрос выполняется в транзакции, то здесь указывается ее номер</param>
        /// <returns>Признак успешности вставки новой записи</returns>
        public bool CreateNewIndustry(string industryName, int userId, bool trans, int connNo)
        {
            bool result = false;
            // Вызываем хранимую процедуру сервера приложения
            try
            {
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.CommandText = m_workSchema + "\"Ref_CreateNewIndustry\"";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = m_connMgr.GetConnection(trans, connNo);

                NpgsqlParameter p1 = new NpgsqlParameter();
                p1.NpgsqlDbType = NpgsqlDbType.Varchar;
                p1.ParameterName = "industry_name";
                p1.Direction = ParameterDirection.Input;
                // An empty name is never sent as an empty string. The parameter is sent as
                // NULL, so the procedure gets no name at all. A null industryName throws here;
                // the general handler below catches it, shows the message and the method returns
                // false.
                p1.Value = DBNull.Value;
                if (industryName.Length > 0) p1.Value = industryName;
                cmd.Parameters.Add(p1);

                NpgsqlParameter p2 = new NpgsqlParameter();
                p2.NpgsqlDbType = NpgsqlDbType.Integer;
                p2.ParameterName = "user_id";
                p2.Direction = ParameterDirection.Input;
                p2.Value = userId;
                cmd.Parameters.Add(p2);

                // The procedure answers with a single status code. Here -2 means the name is taken
                // and 1 means success; any other value gives false with no message. A null result
                // converts to 0, which also gives false. A value outside the Int16 range throws
                // OverflowException, which is caught below.
                Int16 returnCode = Convert.ToInt16(cmd.ExecuteScalar());

                // The duplicate status is turned into an exception so it reaches the same message
                // box as server errors. The method then returns false.
                if (returnCode == -2)
                {
                    throw new Exception("Such name already exists");

                }

                // Only the exact code 1 counts as success.
                result = returnCode == 1;
            }
            catch (NpgsqlException npgsqlex)
            {
                MessageBox.Show("RefIndustriesDataMod::CreateNewIndustry\n\n" + npgsqlex.Message,
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show("RefIndustriesDataMod::CreateNewIndustry\n\n" + ex.Message,
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // False is returned both for a refusal by the procedure and for any exception. When
            // running in a client transaction, the caller decides whether to roll back.
            return result;
        }

        /// <summary>
        /// Метод обновляет параметры отрасли industryId
        /// </summary>
        /// <param name="industryId">Идентификатор отрасли, которую необходимо обновить</param>
        /// <param name="industryName">Новое наименование</param>
        /// <param name="userId">Идентификатор пользователя, который выполняет данный запрос</param>
        /// <param name="trans">Признак - выполняется ли запрос в клиентской транзакции или в режиме autocommit</param>
        /// <param name="connNo">Если запрос выполняется в транзакции, то здесь указывается ее номер</param>
        /// <returns>Признак успешности обновления параметров отрасли</returns>
        public bool UpdateIndustry(int industryId, string industryName, int userId, bool trans, int connNo)
        {
            bool result = false;
            // Вызываем хранимую процедуру сервера приложения
            try
            {
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.CommandText = m_workSchema + "\"Ref_UpdateIndustry\"";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = m_connMgr.GetConnection(trans, connNo);
                
                NpgsqlParameter p1 = new NpgsqlParameter();
                p1.NpgsqlDbType = NpgsqlDbType.Integer;
                p1.ParameterName = "industry_id";
                p1.Direction = ParameterDirection.Input;
                p1.Value = industryId;
                cmd.Parameters.Add(p1);
                
                NpgsqlParameter p2 = new NpgsqlParameter();
                p2.NpgsqlDbType = NpgsqlDbType.Varchar;
                p2.ParameterName = "industry_name";
                p2.Direction = ParameterDirection.Input;
                // As in CreateNewIndustry, an empty new name is sent as NULL
                // instead of sending an empty string.
                p2.Value = DBNull.Value;
                if (industryName.Length > 0) p2.Value = industryName;
                cmd.Parameters.Add(p2);
                
                NpgsqlParameter p3 = new NpgsqlParameter();
                p3.NpgsqlDbType = NpgsqlDbType.Integer;
                p3.ParameterName = "user_id";
                p3.Direction = ParameterDirection.Input;
                p3.Value = userId;
                cmd.Parameters.Add(p3);

                // Same status codes as in CreateNewIndustry: -2 for a duplicate name, 1 for
                // success, anything else gives false.
                Int16 returnCode = Convert.ToInt16(cmd.ExecuteScalar());

                if (returnCode == -2)
                {
                    throw new Exception("Such name already exists");
                }

                result = returnCode == 1;
            }
            catch (NpgsqlException npgsqlex)
            {
                MessageBox.Show("RefIndustriesDataMod::UpdateIndustry\n\n" + npgsqlex.Message,
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show("RefIndustriesDataMod::UpdateIndustry\n\n" + ex.Message,
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return result;
        }

        /// <summary>
        /// Метод удаляет отрасль industryId
        /// </summary>
        /// <param name="industryId">Идентификатор отрасли</param>
        /// <param name="userId">Идентификатор пользователя, который выполняет данный запрос</param>
        /// <param name="trans">Признак - выполняется ли запрос в клиентской транзакции или в режиме autocommit</param>
        /// <param name="connNo">Если запрос выполняется в транзакции, то здесь указывается ее номер</param>
        /// <returns>Признак успешности удаления отрасли</returns>
        public bool DeleteIndustry(int industryId, int userId, bool trans, int connNo)
        {
            bool result = false;
            // Вызываем хранимую процедуру сервера приложения
            try
            {
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.CommandText = m_workSchema + "\"Ref_DeleteIndustry\"";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = m_connMgr.GetConnection(trans, connNo);
                
                NpgsqlParameter p1 = new NpgsqlParameter();
                p1.NpgsqlDbType = NpgsqlDbType.Integer;
                p1.ParameterName = "industry_id";
                p1.Direction = ParameterDirection.Input;
                p1.Value = industryId;
                cmd.Parameters.Add(p1);
                
                NpgsqlParameter p2 = new NpgsqlParameter();
                p2.NpgsqlDbType = NpgsqlDbType.Integer;
                p2.ParameterName = "user_id";
                p2.Direction = ParameterDirection.Input;
                p2.Value = userId;
                cmd.Parameters.Add(p2);

                Int16 returnCode = Convert.ToInt16(cmd.ExecuteScalar());

                if (returnCode == -2)
                {
                    throw new Exception("Such name already exists");
                }

                result = returnCode == 1;
            }
            catch (PostgresException npgsqlex)
            {
                // SQLSTATE 23503 is the PostgreSQL foreign key violation. The industry is still
                // referenced by dependent records, so the user gets a short hint instead of the
                // raw server text.
                if (npgsqlex.Code == "23503")
                    MessageBox.Show("Child records?", "Error",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("RefIndustriesDataMod::DeleteIndustry\n\n" + npgsqlex.Message,
                                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show("RefIndustriesDataMod::DeleteIndustry\n\n" + ex.Message,
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // A delete blocked by dependent records returns false after its message has been
            // shown.
            return result;
        }
    }
} // Конец пространства имен
