/*
 * Holds the header values of one document: state, branch, division, sub-division, government,
 * department, document and two labels, plus two flags. All are plain get/set properties over
 * private fields with no validation, so the strings start null and the flags start false until a
 * caller sets them.
 */
namespace Esta14
{
	internal class clsBranch
	{
		public clsBranch()
		{
		}

		/// <summary>
		/// The label fields are separate from the State and Branch values, so a caption and its
		/// value are set independently.
		/// </summary>
		private string mStateLabel;
		private string mBranchLabel;
		
		private string mState;
		private string mBranch;
		private string mDivision;
		private string mSubDivision;
		private string mGovt;
		private string mDept;
		private string mDoc;
		private string mLabel1;
		private string mLabel2;
		private bool mShowHeader;

		private bool mb21btnITBP;
		public bool b21btnITBP
		{
			get { return mb21btnITBP; }
			set { mb21btnITBP = value; }
		}
		
		public bool ShowHeader
		{
			get { return mShowHeader; }
			set { mShowHeader = value; }
		}

		public string StateLabel
		{
			get{ return mStateLabel; }
			set { mStateLabel = value; }
		}

		public string BranchLabel
		{
			get { return mBranchLabel; }
			set { mBranchLabel = value; }
		}

		public string State
		{
			get { return mState; }
			set { mState = value; }
		}

		public string Branch
		{
			get { return mBranch; }
			set { mBranch = value; }
		}

		public string Division
		{
			get { return mDivision; }
			set { mDivision = value; }
		}

		public string SubDivision
		{
			get { return mSubDivision; }
			set { mSubDivision = value; }
		}

		public string Govt
		{
			get { return mGovt; }
			set { mGovt = value; }
		}

		public string Dept
		{
			get { return mDept; }
			set { mDept = value; }
		}

		public string Doc
		{
			get { return mDoc; }
			set { mDoc = value; }
		}

		public string Label1
		{
			get { return mLabel1; }
			set { mLabel1 = value; }
		}

		public string Label2
		{
			get { return mLabel2; }
			set { mLabel2 = value; }
		}
	}
}
