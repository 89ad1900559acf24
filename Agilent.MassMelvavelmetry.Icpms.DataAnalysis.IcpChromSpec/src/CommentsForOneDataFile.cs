using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// A structure containing the information about a comment
    /// </summary>
    internal struct Comment
    {
        internal double m_X;
        internal double m_Y;
        internal string m_Comment;

        /// <summary>
        /// default constructor
        /// </summary>
        /// <param name="x">x coordinate</param>
        /// <param name="y">y coordinate</param>
        /// <param name="comment">comment string</param>
        public Comment(double x, double y, string comment)
        {
            m_X = x;
            m_Y = y;
            m_Comment = comment;
        }
    }

    /// <summary>
    /// a class to store comments for ona data file
    /// </summary>
    internal class CommentsForOneDataFile
    {
        /// <summary>
        /// Comments are kept in the order they were added, so the index passed to DeleteComment is
        /// that position.
        /// </summary>
        private List<Comment> m_commentList;

        /// <summary>
        /// A list of comments
        /// </summary>
        internal List<Comment> CommentList
        {
            get { return m_commentList; }
        }

        internal CommentsForOneDataFile()
        {
            m_commentList = new List<Comment>();
        }

        /// <summary>
        /// add a comment to the list
        /// </summary>
        /// <param name="x">x coordinate</param>
        /// <param name="y">y coordinate</param>
        /// <param name="comment">comment string</param>
        internal void AddComment(double x, double y, string comment)
        {
            // Comment is a struct, so the list stores its own copy, and changing an item read from
            // CommentList does not change the stored entry.
            Comment hoge = new Comment(x, y, comment);
            m_commentList.Add(hoge);
        }

        /// <summary>
        /// delete the comment from the list
        /// </summary>
        /// <param name="index">index of the comment</param>
        internal void DeleteComment(int index)
        {
            // An index at or past Count is silently ignored. A negative index is not checked and
            // makes RemoveAt throw.
            if (index < m_commentList.Count)
            {
                m_commentList.RemoveAt(index);
            }
        }
    }

    /// <summary>
    /// structure to store the information to make a comment  
    /// </summary>
    internal struct CommentDictionaryKey
    {
        internal string m_FileName;
        internal int m_TuneStep;
        internal int m_SelectedIon;
        internal PaneType m_painType;

        /// <summary>
        /// default constructor
        /// </summary>
        /// <param name="filename">data file path</param>
        /// <param name="tuneStep">tunestep</param>
        /// <param name="selectedIon">selectedion</param>
        /// <param name="painType">pane type to display data</param>
        internal CommentDictionaryKey(string filename, int tuneStep, int selectedIon, PaneType painType)
        {
            // As a struct, this key compares field by field, so two keys match only when file
            // name, tune step, selected ion and pane type are all equal.
            m_FileName = filename;
            m_TuneStep = tuneStep;
            m_SelectedIon = selectedIon;
            m_painType = painType;
        }
    }
}
