/*
 * Builds the SQL text of a card search from a FindCardParameters object; the query returns the ids
 * of matching cards not marked deleted. build stores the parameters, then grows one string in a
 * fixed order: the base join, one optional and-condition per filled parameter, GROUP BY and ORDER
 * BY. The result is read from query afterwards, and each build call starts over because the base
 * step assigns the string rather than appending to it.
 */
using System;
using ArmDll.DomainModel;

namespace ArmDll.Services.ORM.SQLQuerys
{
    internal class FindCardsQuery
    {
        private string _query;
        public string query
        {
            get { return _query; }
            set { _query = value; }
        }

        public void build(FindCardParameters findCardParameters)
        {
            // The filter methods can run in any order among themselves, but the base query must
            // come first and GROUP BY and ORDER BY last; conditions appended after those would not
            // be part of the WHERE clause.
            _findCardParameters = findCardParameters;

            joinCardStateAdoptionEditionQueryString();
            addTerritoryQueryString();
            addCardNameQueryString();
            addCardTypeQueryString();
            addCardKindQueryString();
            addCardKindTypeQueryString();
            addCardAdoptionNumberQueryString();
            addCardAdoptionSubjectQueryString();
            addCardAdoptionKindSubjectQueryString();
            addCardCreateTimeQueryString();
            addCardAdoptionDateQueryString();
            addCardStateConformQueryString();
            addCardStateStateQueryString();
            addCardStateWasSendQueryString();
            addCardStateServerProcessedQueryString();
            addCardStateJuristicProcessingQueryString();
            addCardStateIsReadyQueryString();
            addCardStateIsNormativeQueryString();
            addCardEditionQueryString();
            addGroupByCard();
            addOrderByCardId();
        }

        private void joinCardStateAdoptionEditionQueryString()
        {
            // Tables are joined in the WHERE clause. State and Adoption share the card's id,
            // Edition points to the card by cardId, and Subject, Territory, both Kind aliases and
            // Type hang off those, so a card with several Edition rows yields several rows here.
            _query =
                @"SELECT    Card.id                            
                FROM      Card as Card,                                
                         State as State,                              
                         Adoption as Adoption,                        
                         Edition as Edition,                          
                         Subject as Subject,                          
                         Type as Type,                                
                         Kind as CardKind,                                
                         Kind as SubjectKind,                             
                         Territory as Territory                 
                WHERE     State.id = Card.id and                           
                        Adoption.id = Card.id and                        
                        Edition.cardId = Card.id and                     
                        Adoption.subjectId = Subject.id and              
                        Subject.territoryId = Territory.id and           
                        Card.kindId = CardKind.id and                    
                        Subject.kindId =  SubjectKind.id and             
                        Type.id =  CardKind.typeId and             
                        State.deleted = 0";
        }

        /// <summary>
        /// Single quotes are doubled so a value stays inside its SQL literal; for example, a'b
        /// becomes 'a''b'. Only quotes are changed, so % and _ keep their LIKE meaning in the two
        /// substring filters.
        /// </summary>
        private static string escape(string value)
        {
            return value.Replace("'", "''");
        }

        private void addTerritoryQueryString()
        {
            // Each filter is skipped for a null or empty parameter, which also keeps escape from
            // being called with null.
            if (String.IsNullOrEmpty(_findCardParameters.territory)) return;

            _query += " and Territory.name = '" + escape(_findCardParameters.territory) + "'";
        }

        private void addCardNameQueryString()
        {
            if (String.IsNullOrEmpty(_findCardParameters.cardName)) return;
            
            // The N prefix makes the literal Unicode, and the % on both sides matches the text
            // anywhere in Card.name.
            _query += " and Card.name like N'%" + escape(_findCardParameters.cardName) + "%'";
        }

        private void addCardTypeQueryString()
        {
            if (String.IsNullOrEmpty(_findCardParameters.cardType)) return;
           
            _query += " and Card.type = '"+escape(_findCardParameters.cardType)+"'";
        }

        private void addCardKindQueryString()
        {
            if (String.IsNullOrEmpty(_findCardParameters.cardKind)) return;
            
            _query += " and CardKind.name = '" + escape(_findCardParameters.cardKind) + "'";        
        }

        private void addCardKindTypeQueryString()
        {
            if (String.IsNullOrEmpty(_findCardParameters.cardKindType)) return;

            _query += " and Type.name = '" + escape(_findCardParameters.cardKindType) + "'";
        }

        private void addCardAdoptionNumberQueryString()
        {
            if (String.IsNullOrEmpty(_findCardParameters.cardAdoptionNumber)) return;
            
            _query += " and Adoption.number = '" + escape(_findCardParameters.cardAdoptionNumber) + "'";
        }

        private void addCardAdoptionSubjectQueryString()
        {
            if (String.IsNullOrEmpty(_findCardParameters.cardAdoptionSubject)) return;
            
            _query += " and Subject.name = '" + escape(_findCardParameters.cardAdoptionSubject) + "'";
        }

        private void addCardAdoptionKindSubjectQueryString()
        {
            if (String.IsNullOrEmpty(_findCardParameters.cardAdoptionKindSubject)) return;

            _query += " and SubjectKind.name = '" + escape(_findCardParameters.cardAdoptionKindSubject) + "'";
        }

        private void addCardCreateTimeQueryString()
        {
            DateTime cardCreateTimeMax = _findCardParameters.cardCreateTimeMax;
            DateTime cardCreateTimeMin = _findCardParameters.cardCreateTimeMin;


            // default(DateTime) marks an unset bound. The lower bound is widened to the start of
            // its day and the upper bound to 23:59:59, so both end days are fully included
            // whatever time the values carry.
            if (!cardCreateTimeMin.Equals(default(DateTime))) 
                _query += " and Card.createTime >= '" + cardCreateTimeMin.ToString("yyyyMMdd 00:00:00") + "'";
            if (!cardCreateTimeMax.Equals(default(DateTime))) 
                _query += " and Card.createTime <= '" + cardCreateTimeMax.ToString("yyyyMMdd 23:59:59") + "'";
        }

        private void addCardAdoptionDateQueryString()
        {
            DateTime cardAdoptionDateMax = _findCardParameters.cardAdoptionDateMax;
            DateTime cardAdoptionDateMin = _findCardParameters.cardAdoptionDateMin;

            // Adoption dates use the same whole-day widening as creation times.
            if (!cardAdoptionDateMin.Equals(default(DateTime))) 
                _query += " and Adoption.date >= '" + cardAdoptionDateMin.ToString("yyyyMMdd 00:00:00") + "'";
            if (!cardAdoptionDateMax.Equals(default(DateTime))) 
                _query += " and Adoption.date <= '" + cardAdoptionDateMax.ToString("yyyyMMdd 23:59:59") + "'";
        }

        private void addCardStateConformQueryString()
        {
            if (String.IsNullOrEmpty(_findCardParameters.cardStateConform)) return;

            _query += " and State.conform = '" + escape(_findCardParameters.cardStateConform) + "'";
        }

        private void addCardStateStateQueryString()
        {
            if (String.IsNullOrEmpty(_findCardParameters.cardStateState)) return;

            _query += " and State.state = '" + escape(_findCardParameters.cardStateState) + "'";
        }

        private void addCardStateWasSendQueryString()
        {
            if (String.IsNullOrEmpty(_findCardParameters.cardStateWasSend)) return;

            _query += " and State.wasSend = '" + escape(_findCardParameters.cardStateWasSend) + "'";
        }

        private void addCardStateServerProcessedQueryString()
        {
            if (String.IsNullOrEmpty(_findCardParameters.cardStateServerProcessed)) return;

            _query += " and State.serverProcessed = '" + escape(_findCardParameters.cardStateServerProcessed) + "'";
        }

        private void addCardStateJuristicProcessingQueryString()
        {
            if (String.IsNullOrEmpty(_findCardParameters.cardStateJuristicProcessing)) return;
            
            _query += " and State.juristicProcessing = '" + escape(_findCardParameters.cardStateJuristicProcessing) + "'";
        }

        private void addCardStateIsNormativeQueryString()
        {
            if (String.IsNullOrEmpty(_findCardParameters.cardStateIsNormative)) return;
            _query += " and State.isNormative = '" + escape(_findCardParameters.cardStateIsNormative) + "'";
        }

        private void addCardStateIsReadyQueryString()
        {
            if (String.IsNullOrEmpty(_findCardParameters.cardStateIsReady)) return;
            _query += " and State.isReady = '" + escape(_findCardParameters.cardStateIsReady) + "'";
        }

        private void addCardEditionQueryString()
        {            
            if (String.IsNullOrEmpty(_findCardParameters.cardEdition)) return;
            // This searches the text stored in Edition.wordDocument; because a card can have
            // several editions, a match in any one of them selects the card.
            _query += " and Edition.wordDocument like N'%" + escape(_findCardParameters.cardEdition) + "%'";
        }

        private void addOrderByCardId()
        {
            // The newest ids come first.
            _query +=
                " order by card.id desc";
        }

        private void addGroupByCard()
        {
            // Grouping collapses the several rows per card produced by the Edition join, so each
            // card id appears once.
            _query += 
                " GROUP BY Card.id, Card.name, Card.type, Card.kindId";
        }

        /// <summary>
        /// build sets this field and every filter method reads it, so the filters cannot run before
        /// build.
        /// </summary>
        private FindCardParameters _findCardParameters;
    }
}
