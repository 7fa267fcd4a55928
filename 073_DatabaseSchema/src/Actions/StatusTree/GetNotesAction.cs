/*
 * Reads notes from the server's default database that match a node id and/or a note data key and
 * fall inside an optional time window. The constructors and properties only store these filters.
 * RealExecute turns each filter that is set into a WHERE criterion and copies the matching rows
 * into a list before the connection closes.
 */
using System;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;
using System.Collections.Generic;
using EPO.Interfaces.Server;
using EPO.Database.Sql;
using EPO.Database.Sql.Plugin;

namespace DatabaseSchema.Actions.StatusTree
{
    [Serializable]
    public class GetNotesAction : ServerBoundAction<ICollection<ST_Note>>
    {
        private int? dbNodeId = null;
        private string noteDataKey = null;
        private DateTime? from = null;
        private DateTime? till = null;

        /// <summary>
        /// With no filter set, every note is returned.
        /// </summary>
        public GetNotesAction()
        {
        }

        public GetNotesAction(int dbNodeId, DateTime from, DateTime till)
        {
            this.DbNodeId = dbNodeId;
            this.From = from;
            this.Till = till;
        }
        public GetNotesAction(string noteDataKey, DateTime from, DateTime till)
        {
            this.NoteDataKey = noteDataKey;
            this.From = from;
            this.Till = till;
        }

        public int? DbNodeId
        {
            get { return this.dbNodeId; }
            set { this.dbNodeId = value; }
        }
        public string NoteDataKey
        {
            get { return this.noteDataKey; }
            set { this.noteDataKey = value; }
        }

        public DateTime? From
        {
            get { return this.from; }
            set { this.from = value; }
        }
        public DateTime? Till
        {
            get { return this.till; }
            set { this.till = value; }
        }

        public override ICollection<ST_Note> RealExecute()
        {
            List<ST_Note> ret = new List<ST_Note>();

            using (SqlConnection conn = SqlConnection.CreateFromServer())
            {
                conn.Open();

                SelectQuery sq = ST_Note.CreateSelectQuery();

                Criteria dbCrit = null;
                Criteria nameCrit = null;

                if (DbNodeId != null)
                {
                    dbCrit = new MatchCriteria(ST_Note.DBSchema.NodeId, MatchType.Equals, DbNodeId.Value);
                }

                if (NoteDataKey != null)
                {
                    // Both sides are upper-cased, the column through AnsiFunction.UpperCase and
                    // the value with ToUpperInvariant, so the match ignores case: "abc" finds a
                    // note stored as "ABC".
                    nameCrit = new MatchCriteria(
                        AnsiFunction.UpperCase(ST_Note.DBSchema.NoteDataKey), 
                        MatchType.Equals, 
                        NoteDataKey.ToUpperInvariant());
                }

                // When both filters are given they are ORed, so a note matches by node or by key;
                // a single filter is added as a plain criterion. Example: DbNodeId 5 with key "x"
                // selects notes with node 5 or key "X", still subject to the time bounds.
                if (nameCrit != null && dbCrit != null)
                {
                    sq.AddWhere(
                        new OrCriteria(
                            nameCrit,
                            dbCrit));
                }
                else
                {
                    if (nameCrit != null)
                        sq.AddWhere(nameCrit);

                    if (dbCrit != null)
                        sq.AddWhere(dbCrit);
                }

                // Both bounds are exclusive: a note whose When equals From or Till is left out.
                if (From != null)
                    sq.AddWhere(ST_Note.DBSchema.When, MatchType.GreaterThan, From.Value);

                if (Till != null)
                    sq.AddWhere(ST_Note.DBSchema.When, MatchType.SmallerThan, Till.Value);

                foreach (ST_Note s in ST_Note.Read(conn, sq))
                {
                    ret.Add(s);
                }
            }

            return ret;
        }
    }
}
